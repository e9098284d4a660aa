/*
 * Tests the program's shared components: round-tripping encrypted strings, building the server
 * connection string from HKLM registry settings, scheduling arithmetic in CUtility, and
 * database-backed features (panel DAT files, activity logging, security levels and operator web
 * service credentials). Database tests each open a TestDatabase. Those that rely on the program's
 * own settings call Use, and Dispose gives the registry values back. The connection string test
 * saves the registry values it changes and writes them back in a finally block, because the
 * program reads that same registry folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DatFileIntegration;
using Microsoft.Win32;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    public class SharedComponentsTests
    {
        [Fact]
        public void EncryptedTextDecryptsToTheOriginal()
        {
            // Text encrypted by CCrypt must decrypt through CEncryption, so the test passes only
            // if the two classes agree on key and scheme. The non-ASCII letters check that
            // characters beyond ASCII survive the round trip.
            CCrypt oCrypt = new CCrypt();
            string sEncrypted = oCrypt.EncryptString("Pässwörd 1!");

            Assert.NotEqual("Pässwörd 1!", sEncrypted);
            Assert.Equal("Pässwörd 1!", new CEncryption().DecryptString(sEncrypted));
        }

        /// <summary>
        /// Deletes the value when oValue is null and writes it otherwise. The false argument to
        /// DeleteValue makes deleting an absent value harmless, so restoring a value that never
        /// existed is a no-op.
        /// </summary>
        private static void SetSetting(string sName, object oValue)
        {
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
            {
                if (oValue == null) oKey.DeleteValue(sName, false);
                else oKey.SetValue(sName, oValue);
            }
        }

        [Fact]
        public void ServerConnectionStringComesFromTheSettings()
        {
            // GetValue returns null for names that are absent, and SetSetting turns that null back
            // into a delete when restoring.
            string[] asNames = { "SQLServerName", "DatabaseName", "UserName", "Password" };
            object[] aoSaved;
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                aoSaved = Array.ConvertAll(asNames, s => oKey.GetValue(s));
            try
            {
                foreach (string sName in asNames)
                    SetSetting(sName, null);
                // With all four values cleared, GetServerDBConnectString falls back to a default
                // loopback data source with SQL login rather than integrated security.
                SqlConnectionStringBuilder oDefault = new SqlConnectionStringBuilder(CGlobalSettings.GetServerDBConnectString());
                Assert.Equal("127.0.0.1", oDefault.DataSource);
                Assert.False(oDefault.IntegratedSecurity);

                // The "host,port" form passes straight through to DataSource.
                CGlobalSettings.SetFolderValue(FolderType.SQLServerName, "127.0.0.1,1444");
                CGlobalSettings.SetFolderValue(FolderType.UserDatabaseName, "Accounts");
                CGlobalSettings.SetFolderValue(FolderType.LOGINNAME, "rps");
                // The password is stored encrypted, but the connection string carries it
                // decrypted, as the Password check below shows.
                CGlobalSettings.SetFolderValue(FolderType.Password, new CCrypt().EncryptString("secret"));
                SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(CGlobalSettings.GetServerDBConnectString());

                Assert.Equal("127.0.0.1,1444", oBuilder.DataSource);
                Assert.Equal("Accounts", oBuilder.InitialCatalog);
                Assert.Equal("rps", oBuilder.UserID);
                Assert.Equal("secret", oBuilder.Password);
                Assert.True(CGlobalSettings.DBTypeSQL);
            }
            finally
            {
                // The saved array is parallel to asNames, so index i restores the value that name
                // had before the test.
                for (int i = 0; i < asNames.Length; i++)
                    SetSetting(asNames[i], aoSaved[i]);
            }
        }

        [Fact]
        public void WindowsAuthenticationModeLogsInWithoutPassword()
        {
            // The last argument "0" selects Windows authentication: IntegratedSecurity is set and
            // the password is dropped, even though one is passed.
            SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(
                CGlobalSettings.GetServerDBConnectString("srv", "db", "user", "pwd", "0"));

            Assert.True(oBuilder.IntegratedSecurity);
            Assert.Equal("", oBuilder.Password);
        }

        [Fact]
        public void SelectedDaysWindowRunsOnTheNextSelectedDay()
        {
            // The ref parameters need definitely assigned variables, so MinValue only fills them
            // before the calls.
            DateTime dtStart = DateTime.MinValue, dtStop = DateTime.MinValue, dtNext = DateTime.MinValue;
            // Friday 22:00 to 02:00 ends on Saturday.
            CUtility.CalculateStartStop(new DateTime(2024, 5, 3, 12, 0, 0), new TimeSpan(22, 0, 0), new TimeSpan(2, 0, 0), ref dtStart, ref dtStop);
            // The stop time is earlier than the start time, so the stop rolls over to the
            // following day.
            Assert.Equal(new DateTime(2024, 5, 3, 22, 0, 0), dtStart);
            Assert.Equal(new DateTime(2024, 5, 4, 2, 0, 0), dtStop);

            // Monday (0x04) only: from Friday the next run is Monday 6 May.
            CUtility.CalculateNextProcessDate(1, dtStart, 0x04, ref dtNext);
            // From the Friday start, the first day whose bit is set comes three days later, and
            // the 22:00 time of day is kept.
            Assert.Equal(new DateTime(2024, 5, 6, 22, 0, 0), dtNext);

            // Every day: the next day.
            CUtility.CalculateNextProcessDate(0, dtStart, 0x04, ref dtNext);
            // Mode 0 ignores the day mask and simply adds one day to the start.
            Assert.Equal(new DateTime(2024, 5, 4, 22, 0, 0), dtNext);
        }

        [Fact]
        public void PanelDataGoesToTheDatabaseAndBackThroughTheTemporaryDatFolder()
        {
            // This test never calls Use, so every DatFileOperations call gets the connection
            // string directly.
            using (var oDatabase = new TestDatabase())
            {
                string sDb = oDatabase.ConnectionString;
                DatFileOperations oDat = new DatFileOperations();
                string sFile = Guid.NewGuid().ToString("N") + ".dat";
                // UpdateDATFileInDatabase reads the file by name from the temp DAT folder, so the
                // file must be written there first. The byte 250 checks that values above 127 are
                // stored unchanged.
                File.WriteAllBytes(CGlobalSettings.GetTempDATFolder() + sFile, new byte[] { 1, 2, 3, 250 });
                oDat.UpdateDATFileInDatabase("{P1}", sFile, sDb);
                oDat.DeleteTempDatFile(sFile);
                Assert.False(File.Exists(CGlobalSettings.GetTempDATFolder() + sFile));

                // CreateTempDat rebuilds the deleted file from the database and returns its full
                // path.
                string sPath = oDat.CreateTempDat("{P1}", sFile, sDb);
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(sPath));

                File.WriteAllBytes(sPath, new byte[] { 9 });
                // A second update replaces the stored bytes rather than adding a record, so the
                // one-byte file comes back alone.
                oDat.UpdateDATFileInDatabase("{P1}", sFile, sDb);
                Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(oDat.CreateTempDat("{P1}", sFile, sDb)));
                oDat.DeleteTempDatFile(sFile);
            }
        }
        [Fact]
        public void ActivityIsWrittenUnlessItsTypeIsSwitchedOff()
        {
            using (var oDatabase = new TestDatabase())
            {
                CDatabaseManager oDb = oDatabase.Use();
                // ReloadData before GetInstance makes the settings load from the database that Use
                // just selected.
                CActivityTypeSettings.ReloadData();
                CActivityTypeSettings oSettings = CActivityTypeSettings.GetInstance();
                oSettings.Items((short)eActivityTypesID.ApplicationExit).LogEnabled = false;
                oSettings.Update();

                // Reloading after Update reads LogEnabled back from the database, so the switch
                // must have been saved, not just held in memory.
                CActivityTypeSettings.ReloadData();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.UserLogin, "ann", "Logged in");
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.ApplicationExit, "ann", "Exit");

                // Only the login row appears; the exit entry is dropped because its type is
                // switched off. Category holds the enum name, Group the user and Details the text.
                DataRow oRow = Assert.Single(oDb.GetDataTable(TableType.Activity).Rows.Cast<DataRow>());
                Assert.Equal("UserLogin", oRow["Category"]);
                Assert.Equal("ann", oRow["Group"]);
                Assert.Equal("Logged in", oRow["Details"]);
            }
        }

        [Fact]
        public void OperationNeedsItsMinimumLevel()
        {
            using (var oDatabase = new TestDatabase())
            {
                oDatabase.Use();
                CSecuritySettings.ReloadData();
                CSecuritySettings.GetInstance().Items((short)SecuredOperations.ManageUsers).MinimumLevel = 10;
                CSecuritySettings.GetInstance().Update();

                CSecuritySettings.ReloadData();
                CSecuritySettings oSecurity = CSecuritySettings.GetInstance();
                // Level 9 is refused and level 10 allowed, so a level equal to the minimum passes.
                // WriteToPanel is allowed at 9 under the script's default minimum.
                oSecurity.SecurityLevel = 9;
                Assert.False(oSecurity.OperationAllowed(SecuredOperations.ManageUsers));
                Assert.True(oSecurity.OperationAllowed(SecuredOperations.WriteToPanel));
                oSecurity.SecurityLevel = 10;
                Assert.True(oSecurity.OperationAllowed(SecuredOperations.ManageUsers));
            }
        }
        // The operator's cloud credentials are kept and found again by their web service type.
        [Fact]
        public void OperatorCredentialsAreFoundByTheirWebServiceType()
        {
            using (var oDatabase = new TestDatabase())
            {
                oDatabase.Use();
                var oCloud = RAMV.DataStorage.COperatorWSCredentialsData.Create();
                oCloud.OperatorGUID = "{op}";
                oCloud.WSDealerID = "D1";
                oCloud.WebServiceType = (int)WebserviceType.CBS;
                COperatorWSCredentialsSetting.GetInstance("{op}").UpdateData(oCloud);

                // Records are scoped by operator GUID, so a different GUID sees none of them.
                COperatorWSCredentialsSetting oSettings = COperatorWSCredentialsSetting.GetInstance("{other}");
                Assert.Equal(0, oSettings.Count);
                oSettings = COperatorWSCredentialsSetting.GetInstance("{op}");
                Assert.Equal("D1", oSettings.GetServiceTypeData(WebserviceType.CBS).WSDealerID);
                // A service type with no stored record yields null rather than an exception.
                Assert.Null(oSettings.GetServiceTypeData(WebserviceType.Wyless));
            }
        }
    }
}
