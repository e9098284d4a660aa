/*
 * Runs the program's SQL Server database and its two local Access files through the same calls the
 * program makes, then checks what each call leaves behind. Each xUnit test gets a new instance of
 * the class, so each test builds its own TestDatabase and disposes it afterwards, and the shared
 * GUID constants never meet rows from another test. Stored procedures go through Proc, which fills
 * a DataSet with the named parameters. Ad hoc SQL, used both to seed rows and to read single
 * values, goes through Scalar. Other tests work through the CDatabaseManager that m_database.Use()
 * hands back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    // The program's database (RAMV/Database) made the way the configuration dialog makes it (TestDatabase); each
    // table family is driven through its NET_* procedures with the parameters CDatabaseManager passes.
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Owns the database for one test; Dispose releases it once the test ends.
        /// </summary>
        readonly TestDatabase m_database = new TestDatabase();
        /// <summary>
        /// Connection string read once in the constructor and opened again by every Proc call.
        /// </summary>
        readonly string m_db;

        public DatabaseTests() { m_db = m_database.ConnectionString; }

        public void Dispose() { m_database.Dispose(); }

        /// <summary>
        /// Runs a stored procedure and returns its first result set, or null when the procedure
        /// selects nothing. A null argument value is sent as DBNull.
        /// </summary>
        DataTable Proc(string name, params (string Name, SqlDbType Type, object Value)[] args)
        {
            // SqlDataAdapter.Fill opens and closes the connection itself when it finds it closed,
            // so the code never calls Open; the using block still disposes the connection.
            using (var c = new SqlConnection(m_db))
            {
                var cmd = new SqlCommand(name, c) { CommandType = CommandType.StoredProcedure };
                // Each tuple sets the parameter's SQL type explicitly, so a DateTime column can be
                // given a string, as NET_InsertTimeWindow is below, and SqlClient converts it.
                foreach (var a in args) cmd.Parameters.Add(a.Name, a.Type).Value = a.Value ?? DBNull.Value;
                var ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                return ds.Tables.Count > 0 ? ds.Tables[0] : null;
            }
        }

        /// <summary>
        /// Used both for reads and for INSERT and UPDATE statements whose return value the tests
        /// ignore.
        /// </summary>
        object Scalar(string sql) { return m_database.Scalar(sql); }

        /// <summary>
        /// Fixed keys reused across tests for a panel and a time window; a fresh database per test
        /// keeps them from colliding.
        /// </summary>
        const string Panel = "{2F1D3A40-6B1C-4C9E-9E5A-1D2C3B4A5F60}", TimeWindow = "{7A1B2C3D-4E5F-4061-8273-94A5B6C7D8E9}";

        // CMain.CheckValidDatabase's checks, and the built-in operator the sign-in's free-access link lets in (user Admin,
        // whose password is the unattended key) with the check sum CLoginDialog compares.
        [Fact]
        public void NewDatabaseIsValidForTheProgramAndHoldsTheBuiltInOperator()
        {
            CDatabaseManager db = m_database.Use();
            // The stored version number is trimmed before comparison, so padding in the column
            // cannot fail the check against the program's version folder value.
            Assert.Equal(CGlobalSettings.GetFolderValue(FolderType.VERSION), ((CVersionData)db.GetRecord(DataType.tblVersion, string.Empty)).VersionNo.Trim());
            COperatorData op = (COperatorData)db.GetRecord(DataType.OperatorName, "Admin");
            Assert.Equal("{96A61CB2-0DE8-11D7-8D73-00400533224E}", op.GUID);
            Assert.Equal("UNATTENDED", op.Password);
            // The check sum is the encryption of user name, password and authority level joined
            // with no separator, for example UserName + "UNATTENDED" + level.
            Assert.Equal(new CCrypt().EncryptString(op.UserName + op.Password + op.AuthorityLevel), op.CheckSum);
        }

        [Fact]
        public void SeedRowsMatchTheProgramsEnums()
        {
            // Every enum value must have a row whose ID is the value's number and whose name is
            // the enum's name, so adding an enum member without a seed row fails here.
            foreach (eActivityTypesID e in Enum.GetValues(typeof(eActivityTypesID)))
                Assert.Equal(e.ToString(), Scalar("SELECT Name FROM ActivityTypes WHERE ID = " + (int)e));
            foreach (SecuredOperations e in Enum.GetValues(typeof(SecuredOperations)))
                Assert.Equal(e.ToString(), Scalar("SELECT SettingName FROM tSecurity WHERE ID = " + (int)e));
            // Only panel types numbered 83 or less are required to have a PanelTypes row.
            foreach (PanelTypes e in Enum.GetValues(typeof(PanelTypes)))
                if ((int)e <= 83) Assert.Equal(e.ToString(), Scalar("SELECT Name FROM PanelTypes WHERE PanelTypeID = " + (int)e));
        }

        // The panel list's query (GetDataTable(TableType.PanelAccount)) with its cloud column, which asks
        // dbo.SplitString whether the firmware is below the type's limit (1.99 for type 83, 3.02 for the others).
        [Fact]
        public void PanelListShowsWhichCloudPanelsTheirFirmwareKeepsOut()
        {
            // Each tuple is (GUID, panel type, firmware). TempPassCode holds "address, port", and
            // the list splits the address off it.
            foreach (var p in new[] { ("{P1}", 83, "1.05.002"), ("{P2}", 77, "3.02.005"), ("{P3}", 77, "3.01.010"), ("{P4}", 64, "2.00") })
                Scalar("INSERT INTO Panel (GUID, Name, PanelType, RomRevision, TempPassCode) VALUES ('" + p.Item1 + "', N'Shop', " + p.Item2 + ", '" + p.Item3 + "', '10.0.0.5, 7700')");
            DataTable list = m_database.Use().GetDataTable(TableType.PanelAccount);
            // Takes the first row with the given key; a missing panel throws instead of failing an
            // assert.
            string Cloud(string guid) => (string)list.Select("KeyValue = '" + guid + "'")[0]["Cloud"];
            Assert.Equal("Not supported", Cloud("{P1}"));
            // Type 77 at 3.02.005 is not below 3.02, so this panel is the only one of the four
            // that is not kept out.
            Assert.Equal("Unregistered", Cloud("{P2}"));
            // Type 77 at 3.01.010 is below 3.02 and is kept out, while type 83 at 1.05.002 is kept
            // out because it is below 1.99.
            Assert.Equal("Not supported", Cloud("{P3}"));
            Assert.Equal("Not supported", Cloud("{P4}"));
            // The IPaddress column is the part of TempPassCode before the comma.
            Assert.Equal("10.0.0.5", list.Select("KeyValue = '{P2}'")[0]["IPaddress"]);
        }

        // Each panel in the list shows its own cellular data: a panel with a primary and a secondary row once, with the primary's.
        [Fact]
        public void PanelListShowsEachPanelsOwnCellularData()
        {
            // Panel {C2} is listed twice, and the NOT EXISTS guard inserts its Panel row only once
            // while both cellular rows are added. The two statements go to the server as one
            // batch.
            foreach (var p in new[] { ("{C1}", "555 0101"), ("{C2}", "555 0202"), ("{C2}", "555 0203") })
                Scalar("INSERT INTO Panel (GUID, Name, PanelType) SELECT '" + p.Item1 + "', N'Shop', 77 WHERE NOT EXISTS (SELECT 1 FROM Panel WHERE GUID = '" + p.Item1 + "'); " +
                       "INSERT INTO PanelCellularData (PanelGUID, PhoneNumber) VALUES ('" + p.Item1 + "', '" + p.Item2 + "')");
            DataTable list = m_database.Use().GetDataTable(TableType.PanelAccount);
            // Two panels give two rows, so the second cellular row of {C2} must not duplicate that
            // panel in the list.
            Assert.Equal(2, list.Rows.Count);
            Assert.Equal("555 0101", list.Select("KeyValue = '{C1}'")[0]["CellularPhone"]);
            Assert.Equal("555 0202", list.Select("KeyValue = '{C2}'")[0]["CellularPhone"]);
        }

        [Fact]
        public void AccountIsInsertedReadAndDeletedThroughItsProcedures()
        {
            var when = new DateTime(2024, 5, 1, 8, 30, 0);
            // Inserts a type 83 account with firmware 3.10, a TempPassCode of "address, port" and
            // UnattendedStatus 1, so later steps can see each of these change or derive.
            Proc("NET_InsertPanelDetails", ("@GUID", SqlDbType.NVarChar, Panel), ("@panelname", SqlDbType.NVarChar, "Shop"),
                 ("@pifdatafile", SqlDbType.NVarChar, "b83.dat"), ("@description", SqlDbType.NText, "front door"),
                 ("@createdate", SqlDbType.DateTime, when), ("@lastmodified", SqlDbType.DateTime, when),
                 ("@lastsend", SqlDbType.DateTime, new DateTime(1899, 1, 1)), ("@lastreceive", SqlDbType.DateTime, new DateTime(1899, 1, 1)),
                 ("@lastcommunication", SqlDbType.DateTime, new DateTime(1899, 1, 1)), ("@category", SqlDbType.NVarChar, "U"),
                 ("@address", SqlDbType.NVarChar, "1 Main St"), ("@paneltype", SqlDbType.Int, 83), ("@Contact", SqlDbType.NVarChar, "Ann"),
                 ("@dataphone", SqlDbType.NVarChar, ""), ("@AccountID", SqlDbType.NVarChar, "1234"), ("@voicephone", SqlDbType.NVarChar, ""),
                 ("@temppasscode", SqlDbType.NVarChar, "10.0.0.5, 7700"), ("@romrevision", SqlDbType.NVarChar, "3.10"),
                 ("@unattendedstatus", SqlDbType.SmallInt, (short)1), ("@encryptiontype", SqlDbType.SmallInt, (short)0),
                 ("@zoneoffset", SqlDbType.SmallInt, (short)0), ("@encryptionKeyID", SqlDbType.SmallInt, (short)0),
                 ("@datalock", SqlDbType.SmallInt, (short)1), ("@entid", SqlDbType.SmallInt, (short)0), ("@isRemoteUserSupported", SqlDbType.Bit, true));
            // Links the panel to the TimeWindow key through a work list row, which the account
            // record and the unattended reset below both depend on.
            Proc("NET_InsertAccWorklist", ("@wl_guid", SqlDbType.NVarChar, "{WL-1}"), ("@wl_panelguid", SqlDbType.NVarChar, Panel),
                 ("@wl_twguid", SqlDbType.NVarChar, TimeWindow), ("@wl_processdate", SqlDbType.DateTime, when),
                 ("@wl_priority", SqlDbType.SmallInt, (short)2), ("@wl_panelsync", SqlDbType.Int, 5), ("@wl_status", SqlDbType.SmallInt, (short)1),
                 ("@wl_vpnid", SqlDbType.NVarChar, ""), ("@wl_unattendedstatus", SqlDbType.VarChar, "0"));

            // Reads the account back by panel GUID. The panel type number comes back as its name
            // ("B6512" for 83), and the work list GUID comes back through the link.
            var row = Proc("NET_GetPanelAccountRecord", ("@condition", SqlDbType.NVarChar, Panel)).Rows[0];
            Assert.Equal("Shop", row["Name"]);
            Assert.Equal("B6512", row["Type"]);
            Assert.Equal("{WL-1}", row["WorkListGUID"]);
            Assert.Equal(when, row["CreateDate"]);
            Assert.Equal(true, row["is_remote_user_supported"]);

            // An empty condition lists every account. Firmware 3.10 is not below 1.99, the limit
            // for type 83, so the panel shows as Unregistered.
            var list = Proc("NET_SelectDistinctPaneldetails", ("@Condition", SqlDbType.NVarChar, ""));
            Assert.Equal("10.0.0.5", list.Rows[0]["IPaddress"]);
            Assert.Equal("Unregistered", list.Rows[0]["Cloud"]);

            // Resetting by time window GUID reaches the panel through its work list row and takes
            // UnattendedStatus from 1 to 0.
            Proc("NET_SetUnAttendedStatus", ("@guidCondition", SqlDbType.NVarChar, TimeWindow));
            Assert.Equal((short)0, Scalar("SELECT UnattendedStatus FROM Panel"));
            // The account condition is a quoted, comma-separated GUID list, and a GUID with no row
            // in it, here {other}, does no harm.
            Proc("NET_DeleteAccount", ("@condition", SqlDbType.NVarChar, "'" + Panel + "','{other}'"));
            Proc("NET_DeleteWorkList", ("@condition", SqlDbType.NVarChar, "'" + Panel + "';"));
            // Both tables end up empty: the account through its GUID list, the work list through
            // the panel GUID.
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Panel"));
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM WorkList"));
        }

        [Fact]
        public void OperatorIsInsertedUpdatedAndFoundByUserName()
        {
            string guid = "{0B5C6D7E-8F90-4A1B-9C2D-3E4F5A6B7C8D}";
            // Inserts an operator with authority level 3, cloud refresh on and check sum "c1"; the
            // update then changes some of these.
            Proc("NET_InsertOperator", ("@operatorGUID", SqlDbType.NVarChar, guid), ("@operatorname", SqlDbType.NVarChar, "Ann"),
                 ("@description", SqlDbType.NText, ""), ("@address", SqlDbType.NVarChar, ""), ("@City", SqlDbType.NVarChar, ""),
                 ("@State", SqlDbType.NVarChar, ""), ("@zipcode", SqlDbType.NVarChar, ""), ("@Username", SqlDbType.NVarChar, "ann"),
                 ("@Password", SqlDbType.NVarChar, "x1"), ("@createdate", SqlDbType.DateTime, DateTime.Now),
                 ("@lastmodified", SqlDbType.DateTime, DateTime.Now), ("@note", SqlDbType.NText, ""), ("@phone", SqlDbType.NVarChar, ""),
                 ("@authoritylevel", SqlDbType.SmallInt, (short)3), ("@langid", SqlDbType.Int, 0), ("@checksum", SqlDbType.NText, "c1"),
                 ("@BuiltIn", SqlDbType.Bit, false), ("@defaultView", SqlDbType.Int, 0), ("@hideIntroPages", SqlDbType.Bit, false),
                 ("@EnableCloudRefresh", SqlDbType.Bit, true), ("@CIAMGlobalGUID", SqlDbType.NVarChar, ""),
                 ("@CIAMUserEmailAddress", SqlDbType.NVarChar, ""));
            // Updates name, password, level, check sum and the force-change flag by GUID, and
            // leaves EnableCloudRefresh untouched.
            Proc("NET_UpdateOperatorList", ("@name", SqlDbType.NVarChar, "Ann B"), ("@username", SqlDbType.NVarChar, "ann"),
                 ("@password", SqlDbType.NVarChar, "x2"), ("@authoritylevel", SqlDbType.SmallInt, (short)2), ("@checksum", SqlDbType.NVarChar, "c2"),
                 ("@guid", SqlDbType.NVarChar, guid), ("@forcechangepassword", SqlDbType.Bit, true));

            // Looks the operator up by "ANN" while the stored user name is "ann", so the test
            // expects the match to ignore case.
            var op = Proc("NET_GetOperatorFieldforUser", ("@condition", SqlDbType.NVarChar, "ANN")).Rows[0];
            Assert.Equal("Ann B", op["Name"]);
            Assert.Equal("x2", op["Password"]);
            Assert.Equal((short)2, op["AuthorityLevel"]);
            // Still true from the insert, because the update does not pass this column.
            Assert.Equal(true, op["EnableCloudRefresh"]);
            Assert.Equal(true, op["ForceChangePassword"]);
            // The GUID lookup sees the updated level 2, not the inserted 3.
            Assert.Equal((short)2, Proc("NET_GetLoggedUserAuthorityLevel", ("@GUID", SqlDbType.NVarChar, guid)).Rows[0][0]);
        }

        // The signed-in identity linked to the signed-in operator (CCruxDialog.PerformSoftmapping): the operator keeps
        // the identity's id and e-mail address, which GetOperatorInformation and RemoveSoftmapping go by.
        [Fact]
        public void SoftMappingStoresTheIdentitysIdAndEmailAddress()
        {
            CDatabaseManager db = m_database.Use();
            COperatorData op = (COperatorData)db.GetRecord(DataType.OperatorName, "Admin");
            // Stores the identity id and the e-mail address on the built-in operator's row, found
            // by op.GUID.
            db.SetSoftmapping("{C1}", "ann@example.com", op);
            Assert.Equal("{C1}", Scalar("SELECT CIAMGlobalGUID FROM Operator WHERE GUID = '" + op.GUID + "'"));
            Assert.Equal("ann@example.com", Scalar("SELECT CIAMUserEmailAddress FROM Operator WHERE GUID = '" + op.GUID + "'"));
        }

        [Fact]
        public void ActivityIsLoggedAndListedWithItsType()
        {
            // Three login activities dated 1, 2 and 3 January 2024, with Details "user 0" to "user
            // 2".
            for (int i = 0; i < 3; i++)
                Proc("NET_InsertActivity", ("@GUID", SqlDbType.NVarChar, "{A" + i + "}"), ("@CreateDate", SqlDbType.DateTime, new DateTime(2024, 1, 1 + i)),
                     ("@ActivityTypeID", SqlDbType.Int, (int)eActivityTypesID.UserLogin), ("@Category", SqlDbType.NVarChar, "System"), ("@ActivityGroup", SqlDbType.NVarChar, "Login"),
                     ("@Details", SqlDbType.NVarChar, "user " + i), ("@PanelName", SqlDbType.NVarChar, ""), ("@AccountNo", SqlDbType.NVarChar, ""),
                     ("@PanelType", SqlDbType.NVarChar, ""));

            // The condition text is appended to the procedure's query, so it may carry an ORDER BY
            // as well as a WHERE. Excluding "user 0" leaves two rows, and descending date puts
            // "user 2" first.
            var list = Proc("NET_GetActivityCondition", ("@condition", SqlDbType.NVarChar, " WHERE Details <> 'user 0' ORDER BY CreateDate DESC"));
            Assert.Equal(2, list.Rows.Count);
            Assert.Equal("user 2", list.Rows[0]["Details"]);
            Assert.Equal(46, list.Rows[0]["CategoryID"]);
            // With condition "1" the procedure returns the row dated 1 January, the earliest of
            // the three.
            Assert.Equal(new DateTime(2024, 1, 1), Proc("NET_Activity_GetSingleRow", ("@Condition", SqlDbType.NVarChar, "1")).Rows[0]["CreateDate"]);
        }

        [Fact]
        public void TimeWindowChangesReachTheWorkList()
        {
            // Start and stop times are passed as time-only strings to DateTime parameters; only
            // the hour, 22, is checked later.
            Proc("NET_InsertTimeWindow", ("@name", SqlDbType.NVarChar, "Night"), ("@description", SqlDbType.NText, ""),
                 ("@StartTime", SqlDbType.DateTime, "22:00"), ("@StopTime", SqlDbType.DateTime, "23:30"), ("@Type", SqlDbType.SmallInt, (short)1),
                 ("@Status", SqlDbType.SmallInt, (short)1), ("@dayoftheweek", SqlDbType.TinyInt, (byte)127), ("@twguid", SqlDbType.NVarChar, TimeWindow));
            // Creates work list row {WL-2} for the panel under the time window.
            Proc("NET_UpdateAccountWorkList", ("@wrklistguid", SqlDbType.NVarChar, "{WL-2}"), ("@panelguid", SqlDbType.NVarChar, Panel),
                 ("@timewindowguid", SqlDbType.NVarChar, TimeWindow), ("@Priority", SqlDbType.SmallInt, (short)1), ("@actionmask", SqlDbType.Int, 3),
                 ("@status", SqlDbType.SmallInt, (short)1), ("@vpnid", SqlDbType.NVarChar, ""));
            var next = new DateTime(2024, 6, 1, 22, 0, 0);
            // Moves ProcessDate for every work list row of the time window to the next run time.
            Proc("NET_EditWorkList", ("@processdate", SqlDbType.DateTime, next), ("@twguid", SqlDbType.NVarChar, TimeWindow));
            Assert.Equal(next, Scalar("SELECT ProcessDate FROM WorkList WHERE PanelGUID = '" + Panel + "'"));

            var tw = Proc("NET_GetTimeWindowInfo", ("@condition", SqlDbType.NVarChar, TimeWindow)).Rows[0];
            Assert.Equal("Night", tw["Name"]);
            Assert.Equal(22, ((DateTime)tw["StartTime"]).Hour);

            // Detaching the time window leaves an empty string in TimeWindowGUID, not NULL.
            Proc("NET_UpdateWorkList", ("@twguid", SqlDbType.NVarChar, TimeWindow));
            Assert.Equal("", Scalar("SELECT TimeWindowGUID FROM WorkList"));
        }

        [Fact]
        public void SystemSettingsAreUpdatedThroughTheirProcedures()
        {
            // Updates data lock 1 to type 2, value "4711" and name "Site"; the read-back checks
            // all four columns at once.
            Proc("NET_UpdateDatalock", ("@datalocktype", SqlDbType.SmallInt, (short)2), ("@datalockvalue", SqlDbType.NVarChar, "4711"),
                 ("@datalockname", SqlDbType.NVarChar, "Site"), ("@datalockid", SqlDbType.Int, 1));
            Assert.Equal("Site", Scalar("SELECT Name FROM tblDataLock WHERE ID = 1 AND Type = 2 AND Value = '4711'"));

            // Sets the URL of web service 2, which the service type list then shows.
            Proc("NET_UpdateWebServices", ("@ID", SqlDbType.Int, 2), ("@URL", SqlDbType.NVarChar, "http://127.0.0.1:8090"));
            var ws = Proc("NET_GetWebServiceTypes");
            Assert.Equal("http://127.0.0.1:8090", ws.Select("ID = 2")[0]["URL"]);

            // The first call leaves @Password out; the second call with the same operator replaces
            // that row instead of adding one.
            Proc("NET_InsertUpdateProxyCredentials", ("@OperatorGUID", SqlDbType.NVarChar, "{op}"), ("@UseDefault", SqlDbType.Bit, false),
                 ("@User", SqlDbType.NVarChar, "u"));
            Proc("NET_InsertUpdateProxyCredentials", ("@OperatorGUID", SqlDbType.NVarChar, "{op}"), ("@UseDefault", SqlDbType.Bit, false),
                 ("@User", SqlDbType.NVarChar, "v"), ("@Password", SqlDbType.NVarChar, "p"));
            var cred = Proc("NET_GetOperatorProxyCredentials", ("@OperatorGUID", SqlDbType.NVarChar, "{op}"));
            // One row per operator after two writes, carrying the second user name "v".
            Assert.Equal(1, cred.Rows.Count);
            Assert.Equal("v", cred.Rows[0]["User"]);

            Proc("NET_UpdateActivityLogSize", ("@LogSize", SqlDbType.Int, 90));
            // The log size is read back through the generic table reader by table name.
            Assert.Equal(90, Proc("NET_GetAllFields", ("@tablename", SqlDbType.NVarChar, "tblActivityLogSize")).Rows[0]["ActivityLogSize"]);
        }

        [Fact]
        public void HistoryRecordCarriesItsPanelType()
        {
            // The history query needs the Panel row to supply PanelType; the event itself stores
            // only PanelGUID.
            Scalar("INSERT INTO Panel (GUID, Name, PanelType) VALUES ('" + Panel + "', N'Shop', 83)");
            Scalar("INSERT INTO History (GUID, EventID, EventDate, PanelGUID, AccountNum, AreaNum, Details, CreateDate, EventName, PanelName) " +
                   "VALUES ('{H1}', 12, '2024-02-03 04:05:06', '" + Panel + "', '1234', '1', N'zone 3', GETDATE(), 'Alarm', N'Shop')");
            // The history GUID comes back as KeyValue, the same key column the lists use.
            var h = Proc("NET_GetHistoryInfo", ("@condition", SqlDbType.NVarChar, "{H1}")).Rows[0];
            Assert.Equal("{H1}", h["KeyValue"]);
            // The type comes from the joined Panel row, 83.
            Assert.Equal(83, h["PanelType"]);
            Assert.Equal(new DateTime(2024, 2, 3, 4, 5, 6), h["EventDate"]);
        }

        // The local database through the OleDb stand-in compiled into the program (RAMV.dll's System.Data.OleDb),
        // with the connection string CDatabaseManager builds and the program's own queries.
        [Fact]
        public void LocalAndAuditLogDatabasesOpenThroughOleDb()
        {
            // Types are taken from the RAMV assembly by full name, so these are the
            // System.Data.OleDb classes that assembly defines. They are used through dynamic
            // because they are known only at run time.
            var asm = System.Reflection.Assembly.Load("RAMV");
            dynamic Connect(string file)
            {
                // Builds the connection string in the form the program uses, with the file under
                // the database folder's Database subfolder, and opens it at once.
                dynamic c = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbConnection"),
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(m_database.Dir, "Database", file) + "; MS Access;Pwd='x'");
                c.Open();
                return c;
            }
            // Makes a text command on a given connection; ExecuteNonQuery, ExecuteScalar or an
            // adapter's Fill runs it.
            dynamic Command(dynamic c, string sql)
            {
                dynamic k = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbCommand"));
                k.Connection = c; k.CommandText = sql; k.CommandType = CommandType.Text;
                return k;
            }

            dynamic local = Connect("RPSLocal.mdb");
            Assert.Equal(ConnectionState.Open, (ConnectionState)local.State);
            // Exactly one modem string row has ID 83, so the update must report one row changed.
            Assert.Equal(1, (int)Command(local, "UPDATE ModemStrings SET InitString = 'AT&F0', ResetString = 'ATZ0' WHERE ID = 83;").ExecuteNonQuery());
            dynamic adapter = Activator.CreateInstance(asm.GetType("System.Data.OleDb.OleDbDataAdapter"));
            // The join lists supported panels with their modem strings; the row for type 83 must
            // show the init string just written.
            adapter.SelectCommand = Command(local, "SELECT SupportedPanels.PanelTypeID, SupportedPanels.PanelTypeName, ModemStrings.ResetString, ModemStrings.InitString FROM ModemStrings INNER JOIN SupportedPanels ON ModemStrings.ID = SupportedPanels.PanelTypeID ORDER by SupportedPanels.PanelTypeName;");
            var ds = new DataSet();
            // Fill's return value is the number of rows added to the DataSet.
            Assert.Equal(21, (int)adapter.Fill(ds));
            Assert.Equal("AT&F0", ds.Tables[0].Select("PanelTypeID = 83")[0]["InitString"]);
            // Yes is the Access boolean literal, which the count below filters on again.
            Command(local, "INSERT INTO ModemSearch (ID, Name, List) VALUES (1, 'Modem', Yes)").ExecuteNonQuery();
            Assert.Equal(1, (int)Command(local, "SELECT Count(*) FROM ModemSearch WHERE List = Yes").ExecuteScalar());
            local.Close();

            dynamic log = Connect("RPSAuditLog.mdb");
            // The doubled quote in 'it''s' is SQL escaping and is stored as a single quote. Dates
            // and times go in as text.
            Command(log, "INSERT INTO tblLog (Severity, AppName, AppVersion,Description, EventCode, UserName, EventDate, EventTime, LogDate, LogTime, UserComment, UserDescription, WorkStation) VALUES(2,'RPS','6.14','src','','ann', '01/02/2024','10:00','01/02/2024','10:00','it''s', 'failed', 'WS1');").ExecuteNonQuery();
            log.Close();
            log = Connect("RPSAuditLog.mdb");   // kept in the file
            // Reading the row through a new connection shows the insert reached the file, with the
            // quote unescaped.
            Assert.Equal("it's", (string)Command(log, "SELECT UserComment FROM tblLog").ExecuteScalar());
            log.Close();
        }
    }
}
