using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
    // Backup and restore (RAMV.Archive) on the SQL Server stand-in, started as the main window starts them. Their
    // windows run on the test's own thread, where a person (a WinForms timer) closes the message boxes and answers
    // the restore warning.
    public class Part003Tests : IDisposable
    {
        readonly TestDatabase m_tdb = new TestDatabase();
        CDatabaseManager m_db;
        readonly SynchronizationContext m_oldContext = SynchronizationContext.Current;
        readonly object m_oVersion = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath).GetValue("VERSION");

        public Part003Tests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // An installation of the version whose layout the exporter writes (the operator fields 6.14.61 brought).
            CGlobalSettings.SetFolderValue(FolderType.PRODUCT_VERSION, "6.14.61");
            m_db = Install(m_tdb);
        }

        public void Dispose()
        {
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
                if (m_oVersion == null) oKey.DeleteValue("VERSION", false); else oKey.SetValue("VERSION", m_oVersion);
            SynchronizationContext.SetSynchronizationContext(m_oldContext);
            m_tdb.Dispose();
        }

        // The database of that installation, the program pointed at it.
        static CDatabaseManager Install(TestDatabase oDatabase)
        {
            oDatabase.Scalar("UPDATE tblVersion SET Version = '6.14.61'");
            return oDatabase.Use();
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
        // its caption and text) and answers No to the restore warning. Gives back what the boxes said.
        static List<string> Run(Action fStart, Func<bool> fDone)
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
                            ((Button)oForm.Controls["btnCancel"]).PerformClick();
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

        // File > Backup, which names each web-service field by its own column, the default URL too; then File > Restore
        // answered No at the warning.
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
            System.Xml.XmlDocument oXml = new System.Xml.XmlDocument();
            oXml.Load(sFile);
            Assert.Equal(new[] { "ID", "Name", "URL", "Port", "DefaultURL" }, oXml.SelectSingleNode("//WebServices").ChildNodes.Cast<System.Xml.XmlNode>().Select(n => n.Name));
            m_db.DeleteRecord(DataType.Account, new ArrayList { sShop });
            string sBefore = Rows();

            bDone = false;
            string sGUID = "";
            CImportXML oRestore = new CImportXML();
            oRestore.LoggedUser = "ann";
            oRestore.Restore = true;
            oRestore.Oncomplete += e => bDone = true;
            List<string> oSaid = Run(() => oRestore.ImportData(ref sGUID, new List<string> { sFile }, 0), () => bDone);
            Assert.Equal("Import: Import Canceled by User", oSaid.Single().Split('\n')[0]);
            Assert.Equal(sBefore, Rows());
        }
    }
}
