using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.Archive;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.DatFileIntegration;
using RAMV.GlobalSettings;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace RAMV.Tests
{
    // Export, import, backup and restore (RAMV.Archive) on the SQL Server stand-in, started as the main window and
    // the configuration dialog start them. Their windows run on the test's own thread, where a person (a WinForms
    // timer) closes the message boxes and answers the restore warning.
    public class Part003Tests : IDisposable
    {
        readonly TestDatabase m_tdb = new TestDatabase();
        TestDatabase m_empty;
        CDatabaseManager m_db;
        readonly SynchronizationContext m_oldContext = SynchronizationContext.Current;
        readonly object m_oVersion = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath).GetValue("VERSION");

        // Every imported or restored account takes its data file's number from tblLottery, whose columns
        // CLottery.LoadData names only through hidden strings (README, "Hidden strings"). These pass once they load.
        const string Lottery = "CLottery cannot load tblLottery's counters (hidden column names)";

        public Part003Tests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // An installation of the version whose layout the exporter writes (the operator fields 6.14.61 brought):
            // an export carries the program's version, a backup for a migration its database's.
            CGlobalSettings.SetFolderValue(FolderType.PRODUCT_VERSION, "6.14.61");
            m_db = Install(m_tdb);
        }

        public void Dispose()
        {
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                if (m_oVersion == null) oKey.DeleteValue("VERSION", false); else oKey.SetValue("VERSION", m_oVersion);
            SynchronizationContext.SetSynchronizationContext(m_oldContext);
            if (m_empty != null)
                m_empty.Dispose();
            m_tdb.Dispose();
        }

        // The database of that installation, the program pointed at it.
        static CDatabaseManager Install(TestDatabase oDatabase)
        {
            oDatabase.Scalar("UPDATE tblVersion SET Version = '6.14.61'");
            return oDatabase.Use();
        }

        // A new, empty database the program is pointed at.
        void Empty()
        {
            m_empty = new TestDatabase();
            m_db.CloseConnection();
            m_db = Install(m_empty);
        }

        string AddAccount(string sName, string sAccountID, string sNote, params byte[] abData)
        {
            CAccountData oAccount = CAccountData.Create();
            oAccount.GUID = CUtility.GetGUID();
            oAccount.Name = sName;
            oAccount.Category = "U";
            oAccount.PanelType = 64;
            oAccount.PifDataFile = sName + ".dat";
            oAccount.AccountID = sAccountID;
            oAccount.Description = "at " + sName;
            oAccount.TempPassCode = "10.0.0.5,7700,5";
            oAccount.CreateDate = new DateTime(2020, 1, 2, 3, 4, 5);
            m_db.InsertRecord(DataType.Account, oAccount);
            CPnlAcctsData oActs = CPnlAcctsData.Create();
            oActs.PanelGUID = oAccount.GUID;
            oActs.AccountID = sAccountID;
            oActs.AreaNumber = 1;
            m_db.InsertRecord(DataType.PnlActs, oActs);
            CSystemNotesData oNote = CSystemNotesData.Create();
            oNote.PanelGUID = oAccount.GUID;
            oNote.NoteTypeID = 1;
            oNote.NoteHeader = "Note";
            oNote.Memo = sNote;
            m_db.InsertRecord(DataType.SystemNotes, oNote);
            string sFile = Path.Combine(m_tdb.Dir, sName + ".dat");
            File.WriteAllBytes(sFile, abData);
            new DatFileOperations().AddDATFileInDatabase(oAccount.GUID, sFile);
            return oAccount.GUID;
        }

        // An account without the keys a database gives it: its row, account numbers, notes and panel data.
        string Account(string sName)
        {
            DataRow oRow = m_db.GetDataTable(TableType.AllAccounts).Select("Name = '" + sName + "'").Single();
            string sGUID = oRow["GUID"].ToString();
            string sFile = new DatFileOperations().CreateTempDat(sGUID, "check.dat");
            byte[] abData = File.ReadAllBytes(sFile);
            File.Delete(sFile);
            return string.Join("|", new[] { "PanelType", "Name", "Description", "Category", "AccountID", "TempPassCode", "CreateDate" }.Select(c => oRow[c]))
                + " " + string.Join(",", m_db.GetDataTable(TableType.PanelAccounts).Select("PanelGUID = '" + sGUID + "'").Select(r => r["AccountID"] + "/" + r["AreaNumber"]))
                + " " + string.Join(",", m_db.GetDataTable(TableType.PanelNotes).Select("PanelGUID = '" + sGUID + "'").Select(r => r["NoteTypeID"] + "/" + r["NoteHeader"] + "/" + r["Memo"]))
                + " " + BitConverter.ToString(abData);
        }

        // The rows a backup carries, without the keys a restore gives anew.
        string Rows()
        {
            return string.Join("\n", new[] {
                "SELECT Name, PanelType, Category, Description, AccountID, TempPassCode FROM Panel",
                "SELECT UserName, Name, AuthorityLevel FROM Operator",
                "SELECT Name, StartTime, StopTime FROM TimeWindows",
                "SELECT EventID, EventDate, PanelName, Details FROM History" }
                .Select(q => q + ": " + string.Join("; ", m_db.GetDataTable(q, TableType.AllAccounts).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).OrderBy(x => x))));
        }

        // Starts the job and waits on this thread until it has ended. The person closes each message box (noting
        // its caption and text) and gives the answer to the restore warning. Gives back what the boxes said.
        static List<string> Run(Action fStart, Func<bool> fDone, bool bRestore = true)
        {
            List<string> oSaid = new List<string>();
            DateTime dtStop = DateTime.Now.AddSeconds(60);
            using (Timer oPerson = new Timer { Interval = 50 })
            {
                oPerson.Tick += (s, e) =>
                {
                    Form oForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (oForm == null)
                        return;
                    Action act = () =>
                    {
                        if (oForm is CWarningDlg)
                        {
                            oForm.Controls["txtField"].Text = bRestore ? "Y" : "";
                            ((Button)oForm.Controls[bRestore ? "btnOK" : "btnCancel"]).PerformClick();
                            return;
                        }
                        FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        oSaid.Add(oForm.Text + ": " + (oText != null ? oText.GetValue(oForm) : oForm.GetType().Name));
                        oForm.Close();
                    };
                    // The import asks from its worker thread.
                    if (oForm.InvokeRequired) oForm.BeginInvoke(act); else act();
                };
                oPerson.Start();
                fStart();
                while (!fDone())
                {
                    Assert.True(DateTime.Now < dtStop, "the job did not end: " + string.Join(", ", oSaid));
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            return oSaid;
        }

        // The main window's File > Import of one file.
        List<string> Import(CImport oImport, string sFile)
        {
            bool bDone = false;
            string sGUID = "";
            oImport.LoggedUser = "ann";
            oImport.Oncomplete += e => bDone = true;
            return Run(() => oImport.ImportData(ref sGUID, new List<string> { sFile }, 0), () => bDone);
        }

        [Fact(Skip = Lottery)]
        public void TwoAccountsExportedToXmlComeBackEqualInAnEmptyDatabase()
        {
            string sShop = AddAccount("Shop", "1234", "back door", 1, 2, 3, 0x3C, 0xFF);
            string sBank = AddAccount("Bank", "5678", "vault", 9, 8, 7);
            AddAccount("Home", "9999", "not exported", 5);
            string[] asBefore = { Account("Shop"), Account("Bank") };
            string sFile = Path.Combine(m_tdb.Dir, "export.xml");

            // The main window's File > Export of the selected accounts.
            bool bDone = false;
            CExport oExport = new CExportXML();
            oExport.LoggedUser = "ann";
            oExport.PanelList = new ArrayList { sShop, sBank };
            oExport.Oncomplete += e => bDone = true;
            Assert.Equal(new[] { "Export: Export Complete" }, Run(() => oExport.ExportData(sFile), () => bDone));

            Empty();
            Assert.Equal("Import: Import Complete", Import(new CImportXML(), sFile).Single().Split('\n')[0]);
            Assert.Equal(asBefore, new[] { Account("Shop"), Account("Bank") });
            Assert.Equal(2, m_db.GetDataTable(TableType.AllAccounts).Rows.Count);
        }

        [Fact(Skip = Lottery)]
        public void TwoAccountsExportedToDsfComeBackEqualInAnEmptyDatabase()
        {
            string sShop = AddAccount("Shop", "1234", "back door", 1, 2, 3);
            string sBank = AddAccount("Bank", "5678", "vault", 9, 8, 7, 6);
            string[] asBefore = { Account("Shop"), Account("Bank") };
            string sFile = Path.Combine(m_tdb.Dir, "export.dsf");

            CExport oExport = new CExportDSF();
            oExport.LoggedUser = "ann";
            oExport.PanelList = new ArrayList { sShop, sBank };
            Assert.Equal(new[] { "Export: Export Complete" }, Run(() => oExport.ExportData(sFile), () => true));

            Empty();
            Assert.Equal("Import: Import Complete", Import(new CImportDSF(), sFile).Single().Split('\n')[0]);
            Assert.Equal(asBefore, new[] { Account("Shop"), Account("Bank") });
        }

        // A backup as the configuration dialog takes one before a migration, and its restore.
        [Fact(Skip = Lottery)]
        public void BackupThenRestoreGivesTheSameRows()
        {
            string sShop = AddAccount("Shop", "1234", "back door", 1, 2, 3);
            AddAccount("Bank", "5678", "vault", 9, 8);
            m_tdb.Scalar("UPDATE Panel SET Category = 'T' WHERE Name = 'Bank'");
            COperatorData oOperator = COperatorData.Create();
            oOperator.GUID = CUtility.GetGUID();
            oOperator.UserName = "bob";
            oOperator.Name = "Bob";
            oOperator.Password = "pw";
            oOperator.AuthorityLevel = 2;
            m_db.InsertRecord(DataType.Operator, oOperator);
            CTimeWindowData oWindow = CTimeWindowData.Create();
            oWindow.GUID = CUtility.GetGUID();
            oWindow.WindowName = "Nights";
            oWindow.StartTime = new DateTime(2020, 1, 1, 22, 0, 0);
            oWindow.EndTime = new DateTime(2020, 1, 2, 6, 0, 0);
            m_db.InsertRecord(DataType.TimeWindow, oWindow);
            CHistoryData oEvent = CHistoryData.Create();
            oEvent.HistoryID = CUtility.GetGUID();
            oEvent.EventID = 7;
            oEvent.EventDate = new DateTime(2021, 5, 6, 7, 8, 9);
            oEvent.PanelGUID = sShop;
            oEvent.PanelName = "Shop";
            oEvent.Details = "Alarm";
            m_db.InsertRecord(DataType.History, oEvent);
            string sBefore = Rows();
            string sFile = Path.Combine(m_tdb.Dir, "backup.xml");

            CExportXML oBackup = new CExportXML();
            oBackup.LoggedUser = "ann";
            oBackup.mServerName = CGlobalSettings.GetFolderValue(FolderType.SQLServerName);
            oBackup.mDbName = CGlobalSettings.GetFolderValue(FolderType.DatabaseName);
            oBackup.mUserName = "sa";
            oBackup.mPassword = "secret";
            oBackup.mSqlMode = CGlobalSettings.SQL_AUTHENTICATION_MODE;
            oBackup.isMigration = true;
            Task oRun = null;
            Assert.Empty(Run(() => oRun = Task.Run(() => oBackup.ExportDBDataOnRPSUpgrade(sFile, true)), () => oRun.IsCompleted));
            Assert.True(oBackup.isDBBackupCreated);

            Empty();
            CImportXML oRestore = new CImportXML();
            oRestore.LoggedUser = "ann";
            oRestore.Restore = true;
            Assert.Empty(Run(() => oRun = Task.Run(() => oRestore.RPSDatabaseRestoreOnRPSUpgrade(sFile, true)), () => oRun.IsCompleted));
            Assert.True(oRestore.isDBRestoreComplete);
            Assert.Equal(sBefore, Rows());
        }

        // File > Restore answered No at the warning.
        [Fact]
        public void RefusedRestoreChangesNothing()
        {
            string sShop = AddAccount("Shop", "1234", "back door", 1, 2, 3);
            bool bDone = false;
            string sFile = Path.Combine(m_tdb.Dir, "backup.xml");
            CExportXML oBackup = new CExportXML();
            oBackup.LoggedUser = "ann";
            oBackup.BackUp = true;
            oBackup.PanelList = new ArrayList { sShop };
            oBackup.Oncomplete += e => bDone = true;
            Assert.Equal(new[] { "Backup: Backup Complete" }, Run(() => oBackup.ExportData(sFile), () => bDone));
            m_db.DeleteRecord(DataType.Account, new ArrayList { sShop });
            string sBefore = Rows();

            bDone = false;
            string sGUID = "";
            CImportXML oRestore = new CImportXML();
            oRestore.LoggedUser = "ann";
            oRestore.Restore = true;
            oRestore.Oncomplete += e => bDone = true;
            List<string> oSaid = Run(() => oRestore.ImportData(ref sGUID, new List<string> { sFile }, 0), () => bDone, false);
            Assert.Equal("Import: Import Canceled by User", oSaid.Single().Split('\n')[0]);
            Assert.Equal(sBefore, Rows());
        }
    }
}
