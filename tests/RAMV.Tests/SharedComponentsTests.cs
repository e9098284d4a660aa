using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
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
            CCrypt oCrypt = new CCrypt();
            string sEncrypted = oCrypt.EncryptString("Pässwörd 1!");

            Assert.NotEqual("Pässwörd 1!", sEncrypted);
            Assert.Equal("Pässwörd 1!", new CEncryption().DecryptString(sEncrypted));
        }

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
            string[] asNames = { "SQLServerName", "DatabaseName", "UserName", "Password" };
            object[] aoSaved;
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                aoSaved = Array.ConvertAll(asNames, s => oKey.GetValue(s));
            try
            {
                foreach (string sName in asNames)
                    SetSetting(sName, null);
                SqlConnectionStringBuilder oDefault = new SqlConnectionStringBuilder(CGlobalSettings.GetServerDBConnectString());
                Assert.Equal("127.0.0.1", oDefault.DataSource);
                Assert.False(oDefault.IntegratedSecurity);

                CGlobalSettings.SetFolderValue(FolderType.SQLServerName, "127.0.0.1,1444");
                CGlobalSettings.SetFolderValue(FolderType.UserDatabaseName, "Accounts");
                CGlobalSettings.SetFolderValue(FolderType.LOGINNAME, "rps");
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
                for (int i = 0; i < asNames.Length; i++)
                    SetSetting(asNames[i], aoSaved[i]);
            }
        }

        [Fact]
        public void WindowsAuthenticationModeLogsInWithoutPassword()
        {
            SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(
                CGlobalSettings.GetServerDBConnectString("srv", "db", "user", "pwd", "0"));

            Assert.True(oBuilder.IntegratedSecurity);
            Assert.Equal("", oBuilder.Password);
        }

        [Fact]
        public void SelectedDaysWindowRunsOnTheNextSelectedDay()
        {
            DateTime dtStart = DateTime.MinValue, dtStop = DateTime.MinValue, dtNext = DateTime.MinValue;
            // Friday 22:00 to 02:00 ends on Saturday.
            CUtility.CalculateStartStop(new DateTime(2024, 5, 3, 12, 0, 0), new TimeSpan(22, 0, 0), new TimeSpan(2, 0, 0), ref dtStart, ref dtStop);
            Assert.Equal(new DateTime(2024, 5, 3, 22, 0, 0), dtStart);
            Assert.Equal(new DateTime(2024, 5, 4, 2, 0, 0), dtStop);

            // Monday (0x04) only: from Friday the next run is Monday 6 May.
            CUtility.CalculateNextProcessDate(1, dtStart, 0x04, ref dtNext);
            Assert.Equal(new DateTime(2024, 5, 6, 22, 0, 0), dtNext);

            // Every day: the next day.
            CUtility.CalculateNextProcessDate(0, dtStart, 0x04, ref dtNext);
            Assert.Equal(new DateTime(2024, 5, 4, 22, 0, 0), dtNext);
        }

        [Fact]
        public void PanelDataGoesToTheDatabaseAndBackThroughTheTemporaryDatFolder()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "rpsdat-" + Guid.NewGuid().ToString("N"));
            var oServer = new SqlServerStandIn.Server(sDir, "sa", "secret");
            try
            {
                string sMaster = "Data Source=127.0.0.1," + oServer.Start(0) + ";User ID=sa;Password=secret;Pooling=false";
                using (var c = new SqlConnection(sMaster)) { c.Open(); new SqlCommand("CREATE DATABASE [RPS]", c).ExecuteNonQuery(); }
                string sDb = sMaster + ";Initial Catalog=RPS";
                string sScript = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "IxdalinRPSConfig.sql"));
                using (var c = new SqlConnection(sDb))
                {
                    c.Open();
                    foreach (string sBatch in new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Split(sScript))
                        if (sBatch.Trim().Length > 0) new SqlCommand(sBatch, c).ExecuteNonQuery();
                }

                DatFileOperations oDat = new DatFileOperations();
                string sFile = Guid.NewGuid().ToString("N") + ".dat";
                File.WriteAllBytes(CGlobalSettings.GetTempDATFolder() + sFile, new byte[] { 1, 2, 3, 250 });
                oDat.UpdateDATFileInDatabase("{P1}", sFile, sDb);
                oDat.DeleteTempDatFile(sFile);
                Assert.False(File.Exists(CGlobalSettings.GetTempDATFolder() + sFile));

                string sPath = oDat.CreateTempDat("{P1}", sFile, sDb);
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(sPath));

                File.WriteAllBytes(sPath, new byte[] { 9 });
                oDat.UpdateDATFileInDatabase("{P1}", sFile, sDb);
                Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(oDat.CreateTempDat("{P1}", sFile, sDb)));
                oDat.DeleteTempDatFile(sFile);
            }
            finally
            {
                oServer.Stop();
                Directory.Delete(sDir, true);
            }
        }
    }
}
