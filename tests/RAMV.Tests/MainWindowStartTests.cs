using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OnlineServices;
using RAMV.GlobalSettings;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The program as CMain.Main starts it, on a database of the SQL Server stand-in: the start's database check,
    // the operator sign-in and the main window. A person at the screen is a timer on the same thread: it answers
    // the message boxes, signs in and reads the main window.
    public class MainWindowStartTests : IDisposable
    {
        const string AppService = @"SYSTEM\CurrentControlSet\Services\Service 3.0";
        readonly TestDatabase m_tdb = new TestDatabase();

        public MainWindowStartTests()
        {
            m_tdb.Use();
        }

        public void Dispose()
        {
            m_tdb.Dispose();
        }

        // Runs CMain.Main while fAct acts on the window on top (true when it acted); a box it leaves is answered
        // Yes/OK. Each act is posted to the thread's message loop, so the boxes it opens are answered in turn
        // (Mono does not tick a timer again while its handler runs). Gives back the texts of the boxes answered.
        internal static List<string> Run(Func<Form, bool> fAct)
        {
            List<string> oBoxes = new List<string>();
            bool bPosted = false, bLate = false;
            DateTime dtStop = DateTime.Now.AddSeconds(90);
            using (System.Windows.Forms.Timer oPerson = new System.Windows.Forms.Timer { Interval = 100 })
            {
                oPerson.Tick += (s, e) =>
                {
                    // The box shown last is on top (a form shown again keeps its old place in OpenForms).
                    List<Form> oShown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                    Form oForm = oShown.LastOrDefault(f => f.Modal) ?? oShown.LastOrDefault();
                    if (oForm == null || bPosted)
                        return;
                    bPosted = true;
                    SynchronizationContext.Current.Post(o =>
                    {
                        bPosted = false;
                        // Past the time given, each window is closed and each box answered.
                        bLate |= DateTime.Now > dtStop;
                        if (!bLate && (fAct(oForm) || !oForm.Modal || oForm is CLoginDialog))
                            return;
                        FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        oBoxes.Add(oText != null ? (string)oText.GetValue(oForm) : Texts(oForm));
                        // Mono's message box sets the result of its Yes and OK buttons in their click handlers.
                        Button oYes = oForm.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "OK");
                        if (oYes != null) oYes.PerformClick(); else oForm.Close();
                    }, null);
                };
                oPerson.Start();
                // The sign-in dialog starts the program's application service, which the installation registers.
                Registry.LocalMachine.CreateSubKey(AppService).SetValue("Status", "Stopped");
                try { CMain.Main(new string[0]); }
                finally { Registry.LocalMachine.DeleteSubKeyTree(AppService, false); }
            }
            Assert.False(bLate, "the start did not end: " + string.Join(" | ", oBoxes));
            return oBoxes;
        }

        static string Texts(Control oControl)
        {
            return oControl.Text + " " + string.Join(" ", oControl.Controls.Cast<Control>().Select(Texts));
        }

        internal static bool SignedIn(Form oCrux)
        {
            return Field<bool>(oCrux, "m_bLoginStatus");
        }

        internal static bool SignIn(Form oForm, string sPassword, string sUser = "Admin")
        {
            if (!(oForm is CLoginDialog) || !oForm.Modal)
                return false;
            oForm.Controls.Find("txtUserName", true)[0].Text = sUser;
            oForm.Controls.Find("txtPassword", true)[0].Text = sPassword;
            ((Button)oForm.Controls.Find("btnOk", true)[0]).PerformClick();
            return true;
        }

        // The change-password dialog (CPassword) filled and confirmed.
        static void ChangePassword(Form oForm, string sOld, string sNew)
        {
            oForm.Controls.Find("txtOldPassword", true)[0].Text = sOld;
            oForm.Controls.Find("txtNewPassword", true)[0].Text = oForm.Controls.Find("txtConfirmPassword", true)[0].Text = sNew;
            ((Button)oForm.Controls.Find("btnOK", true)[0]).PerformClick();
        }

        // A valid database: the operator signs in (the built-in operator) and the main window shows the panel list
        // with the database's account and the operator in the status bar.
        [Fact]
        public void ASignedInOperatorSeesThePanelList()
        {
            m_tdb.Scalar("INSERT INTO Panel (GUID, Name, PanelType, Category) VALUES ('" + CUtility.GetGUID() + "', N'Shop', 83, 'U')");
            string sUser = null;
            List<string> asPanels = null;
            Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || asPanels != null)
                    return false;
                DataView oList = Field<DataGrid>(oCrux, "dgList").DataSource as DataView;
                if (oList == null)
                    return false;
                asPanels = oList.Cast<DataRowView>().Select(r => r["Name"].ToString()).ToList();
                sUser = Field<StatusBarPanel>(oCrux, "sbpUser").Text;
                oCrux.Close();
                return true;
            });
            Assert.Equal(new[] { "Shop" }, asPanels);
            Assert.Equal("Admin", sUser);
        }

        // No database yet (the settings name one the server does not hold): the start says so and opens the system
        // configuration, whose Create makes the database; with it the sign-in and the (empty) panel list follow.
        [Fact]
        public void ANewMachineCreatesTheDatabaseFirst()
        {
            CGlobalSettings.SetFolderValue(FolderType.DatabaseName, "RPSFIRST");
            bool bCreated = false;
            DataView oList = null;
            List<string> asBoxes = Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                if (oForm is CConfigurationDialog)
                {
                    typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Field<Button>(oForm, bCreated ? "btnOk" : "btnCreate"), new object[] { EventArgs.Empty });
                    bCreated = true;
                    return true;
                }
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                oList = Field<DataGrid>(oCrux, "dgList").DataSource as DataView;
                oCrux.Close();
                return true;
            });
            Assert.Contains(asBoxes, b => b.Contains("DB_NOTFOUND"));
            Assert.True(bCreated);
            Assert.Equal(0, oList.Count);
            Assert.Equal(21, Convert.ToInt32(m_tdb.Scalar("SELECT COUNT(*) FROM RPSFIRST..PanelTypes")));
        }

        // A new database with the cloud's address and the dealer's proxy (the online-services stand-in) set: the system
        // configuration's cloud TEST signs the dealer in before any online-service key is paired, as the start leaves
        // the new RPSManager row's AllowCBSAuthCloudPanelConnections in the registry.
        [Fact]
        public void TheCloudTestSignsTheDealerInOnANewDatabase()
        {
            int iProxy = Part010Tests.FreePort();
            new RalsaRaService(new Dictionary<string, string> { { "proxy-port", iProxy.ToString() } });
            CloudService oCloud;
            using (OnlineServer oServer = Part010Tests.StartCloud(1, out oCloud))
            {
                m_tdb.Scalar("UPDATE WebServices SET URL = N'" + oServer.BaseUrl + "' WHERE ID = 2");
                m_tdb.Scalar("UPDATE Proxy SET UseProxy = 1, URL = N'127.0.0.1', Port = " + iProxy + " WHERE ID = 1");
                // The proxy settings are read once a process; here the earlier tests' databases have been read.
                typeof(RAMV.ConfigurationSettings.CProxySetting).GetField("sm_oInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                bool bOpened = false;
                List<string> asBoxes = Run(oForm =>
                {
                    if (SignIn(oForm, "Admin"))
                        return true;
                    if (oForm is CConfigurationDialog)
                    {
                        Field<TextBox>(oForm, "txtCBSDealerID").Text = Part010Tests.User;
                        Field<TextBox>(oForm, "txtCBSPassword").Text = Part010Tests.Password;
                        ConfigurationDialogTests.Click((CConfigurationDialog)oForm, "btnCBSDetailsTest");
                        ConfigurationDialogTests.Click((CConfigurationDialog)oForm, "btnCancel");
                        return true;
                    }
                    if (!(oForm is CCruxDialog) || !SignedIn(oForm))
                        return false;
                    if (bOpened)
                        oForm.Close();
                    else
                        Field<MenuItem>(oForm, "oMISystemConfig").PerformClick();
                    bOpened = true;
                    return true;
                });
                Assert.Contains(asBoxes, b => b.Contains("IDS_CONNECTION_SUCCESSFUL"));
            }
        }

        // Three wrong passwords: each is refused, then the program tells it is ending and ends without its window.
        [Fact]
        public void ThreeWrongPasswordsEndTheProgram()
        {
            bool bWindowShown = false;
            List<string> asBoxes = Run(oForm =>
            {
                bWindowShown |= oForm is CCruxDialog && SignedIn(oForm);
                return SignIn(oForm, "wrong");
            });
            Assert.False(bWindowShown);
            Assert.True(CCruxDialog.ExitApplication);
            Assert.Equal(3, asBoxes.Count(b => b.Contains("EXCEPTION_CREDENTIAL_NOT_MATCH")));
            Assert.Contains(asBoxes, b => b.Contains("cAPP_MULTIPLE_LOGIN_FAILED_WARNING"));
            // The program ends its thread's loop (Application.ExitThread) before any runs, where the process would
            // end; the quit it leaves would end the next loop of this process, so it is taken here.
            using (System.Windows.Forms.Timer oEnd = new System.Windows.Forms.Timer { Interval = 10 })
            {
                oEnd.Tick += (s, e) => Application.ExitThread();
                oEnd.Start();
                Application.Run();
            }
        }

        // File > System Note: the note typed is kept and comes back the next time.
        [Fact]
        public void TheSystemNoteIsKept()
        {
            bool bAsked = false;
            Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                if (oForm is CSystemNotes)
                {
                    oForm.Controls.Find("txtNote", true)[0].Text = "Keys at the front desk";
                    ((Button)oForm.Controls.Find("btnOk", true)[0]).PerformClick();
                    return true;
                }
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                if (!bAsked)
                {
                    bAsked = true;
                    Field<MenuItem>(oCrux, "oMISystemNote").PerformClick();
                }
                else
                {
                    oCrux.Close();
                }
                return true;
            });
            Assert.Equal("Keys at the front desk", m_tdb.Scalar("SELECT Memo FROM PanelNotes WHERE PanelGUID = '" + CSystemNotes.SYSTEM_GUID + "'"));
        }

        // Reports > System Notes while no system note is kept: the window says so and is not left busy.
        [Fact]
        public void TheSystemNoteReportWithoutANoteLeavesTheWindowReady()
        {
            bool bAsked = false;
            Cursor oCursor = null;
            List<string> asBoxes = Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                if (!bAsked)
                {
                    bAsked = true;
                    Field<MenuItem>(oCrux, "oMISystemNoteReport").PerformClick();
                }
                else
                {
                    oCursor = Cursor.Current;
                    oCrux.Close();
                }
                return true;
            });
            Assert.Contains(asBoxes, b => b.Contains("RMBSystemNoteEmpty"));
            Assert.Equal(Cursors.Default, oCursor);
        }

        // Lists > Operators, Operations > Delete with the signed-in operator among those selected: the window says it
        // stays, and the other one goes.
        [Fact]
        public void DeletingOperatorsKeepsTheSignedInOne()
        {
            m_tdb.Scalar("INSERT INTO Operator (GUID, Name, UserName, Password, AuthorityLevel, BuiltIn, CreateDate, LastModified) VALUES ('{B0B}', N'Bob', N'Bob', N'x', 1, 0, GETDATE(), GETDATE())");
            int nStep = 0;
            List<string> asBoxes = Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                DataGrid oList = Field<DataGrid>(oCrux, "dgList");
                switch (nStep++)
                {
                    case 0:
                        Field<MenuItem>(oCrux, "oMIOperators").PerformClick();
                        break;
                    case 1:
                        oList.Select(0);
                        oList.Select(1);
                        Field<MenuItem>(oCrux, "oMIDelete").PerformClick();
                        break;
                    default:
                        oCrux.Close();
                        break;
                }
                return true;
            });
            Assert.Contains(asBoxes, b => b.Contains("RMBLoggedInOperator"));
            Assert.Equal("Admin", m_tdb.Scalar("SELECT UserName FROM Operator"));
            Assert.Equal(1, Convert.ToInt32(m_tdb.Scalar("SELECT COUNT(*) FROM Operator")));
        }

        // Settings > Change Password for the built-in operator: at the next start its new password signs it in, the old
        // one is refused.
        [Fact]
        public void TheBuiltInOperatorsNewPasswordIsTheOneThatSignsIn()
        {
            bool bAsked = false;
            Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                if (oForm is CPassword)
                {
                    ChangePassword(oForm, "Admin", "NewPass#1");
                    return true;
                }
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                if (!bAsked)
                    Field<MenuItem>(oCrux, "oMIChangePassword").PerformClick();
                else
                    oCrux.Close();
                bAsked = true;
                return true;
            });
            Queue<string> oTries = new Queue<string>(new[] { "Admin", "NewPass#1" });
            string sUser = null;
            List<string> asBoxes = Run(oForm =>
            {
                if (oForm is CLoginDialog)
                    return SignIn(oForm, oTries.Dequeue());
                if (!(oForm is CCruxDialog) || !SignedIn(oForm))
                    return false;
                sUser = Field<StatusBarPanel>(oForm, "sbpUser").Text;
                oForm.Close();
                return true;
            });
            Assert.Equal(1, asBoxes.Count(b => b.Contains("EXCEPTION_CREDENTIAL_NOT_MATCH")));
            Assert.Equal("Admin", sUser);
        }

        // Lists > Operators, Operations > New: the operator saved with "change at next login" (which the view checks for
        // a new password) is asked for a new password at its first sign-in, and not at the next.
        [Fact]
        public void ANewOperatorChangesItsPasswordAtItsFirstSignInOnly()
        {
            int nStep = 0;
            Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                if (oForm is COperatorDataView)
                {
                    oForm.Controls.Find("txtUserName", true)[0].Text = "JDOE";
                    oForm.Controls.Find("txtFullName", true)[0].Text = "Jane Doe";
                    oForm.Controls.Find("txtPassword", true)[0].Text = oForm.Controls.Find("txtConfirmPassword", true)[0].Text = "Secret#123";
                    ((Button)oForm.Controls.Find("btnOk", true)[0]).PerformClick();
                    return true;
                }
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                if (nStep < 2)
                    Field<MenuItem>(oCrux, nStep++ == 0 ? "oMIOperators" : "oMINew").PerformClick();
                else
                    oCrux.Close();
                return true;
            });
            List<bool> abAsked = new List<bool>();
            bool bAsked = false;
            foreach (string sPassword in new[] { "Secret#123", "Fresh#456" })
                Run(oForm =>
                {
                    if (SignIn(oForm, sPassword, "JDOE"))
                        return true;
                    if (oForm is CPassword)
                    {
                        bAsked = true;
                        ChangePassword(oForm, "Secret#123", "Fresh#456");
                        return true;
                    }
                    if (!(oForm is CCruxDialog) || !SignedIn(oForm))
                        return false;
                    abAsked.Add(bAsked);
                    bAsked = false;
                    oForm.Close();
                    return true;
                });
            Assert.Equal(new[] { true, false }, abAsked);
        }

        // Settings > Custom Text: the texts saved come back the next time the dialog opens.
        [Fact]
        public void TheCustomTextIsKept()
        {
            int iOpened = 0;
            string sRead = null;
            Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                if (oForm is CustomTextDetails)
                {
                    if (iOpened == 1)
                        oForm.Controls.Find("txtCustomText1", true)[0].Text = "Keys at the front desk";
                    else
                        sRead = oForm.Controls.Find("txtCustomText1", true)[0].Text;
                    ((Button)oForm.Controls.Find(iOpened == 1 ? "btnUpdate" : "btnCancel", true)[0]).PerformClick();
                    return true;
                }
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                if (iOpened++ < 2)
                    Field<MenuItem>(oCrux, "oMICustomText").PerformClick();
                else
                    oCrux.Close();
                return true;
            });
            Assert.Equal("Keys at the front desk", sRead);
        }

        // An operator who may read the database but not write it: File > Backup is offered, File > Restore, which
        // overwrites the database, is not.
        [Fact]
        public void RestoreIsOfferedOnlyWithTheWriteRight()
        {
            m_tdb.Scalar("UPDATE tSecurity SET MinLevel = 16 WHERE ID = " + (int)RAMV.ConfigurationSettings.SecuredOperations.WriteDatabase);
            FieldInfo oSettings = typeof(RAMV.ConfigurationSettings.CSecuritySettings).GetField("sm_oInstance", BindingFlags.NonPublic | BindingFlags.Static);
            oSettings.SetValue(null, null);
            bool bBackup = false, bRestore = true;
            try
            {
                Run(oForm =>
                {
                    if (SignIn(oForm, "Admin"))
                        return true;
                    CCruxDialog oCrux = oForm as CCruxDialog;
                    if (oCrux == null || !SignedIn(oCrux))
                        return false;
                    bBackup = Field<MenuItem>(oCrux, "oMIBackup").Enabled;
                    bRestore = Field<MenuItem>(oCrux, "oMIRestore").Enabled;
                    oCrux.Close();
                    return true;
                });
            }
            finally { oSettings.SetValue(null, null); }
            Assert.True(bBackup);
            Assert.False(bRestore);
        }

        // Languages > German: the menu can be opened once signed in, and the language picked is the one item that
        // cannot be picked again.
        [Fact]
        public void ALanguageIsPickedFromItsMenu()
        {
            bool bMenu = false, bGerman = true, bEnglish = false;
            Run(oForm =>
            {
                if (SignIn(oForm, "Admin"))
                    return true;
                CCruxDialog oCrux = oForm as CCruxDialog;
                if (oCrux == null || !SignedIn(oCrux))
                    return false;
                bMenu = Field<MenuItem>(oCrux, "oMILanguages").Enabled;
                Field<MenuItem>(oCrux, "oMIGerman").PerformClick();
                bGerman = Field<MenuItem>(oCrux, "oMIGerman").Enabled;
                bEnglish = Field<MenuItem>(oCrux, "oMIEnglish").Enabled;
                oCrux.Close();
                return true;
            });
            Assert.True(bMenu);
            Assert.False(bGerman);
            Assert.True(bEnglish);
        }
    }
}
