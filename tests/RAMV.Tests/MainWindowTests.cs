using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using Xunit;

namespace RAMV.Tests
{
    // The main window's jobs that run outside the window itself: the panel lock an open takes (CLock_UnLock, on
    // the SQL Server stand-in) and the About box.
    public class MainWindowTests : IDisposable
    {
        readonly TestDatabase m_tdb = new TestDatabase();
        readonly CDatabaseManager m_db;

        public MainWindowTests()
        {
            m_db = m_tdb.Use();
        }

        public void Dispose()
        {
            m_tdb.Dispose();
        }

        static COperatorData Operator(string sName, short iLevel)
        {
            COperatorData oOperator = COperatorData.Create();
            oOperator.GUID = CUtility.GetGUID();
            oOperator.UserName = sName;
            oOperator.AuthorityLevel = iLevel;
            return oOperator;
        }

        // Runs fJob while a person closes each message box that comes up; gives back their texts.
        static List<string> Answering(Action fJob)
        {
            List<string> oSaid = new List<string>();
            using (Timer oPerson = new Timer { Interval = 50 })
            {
                oPerson.Tick += (s, e) =>
                {
                    Form oBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (oBox == null)
                        return;
                    oSaid.Add(string.Join(" ", oBox.Controls.Cast<Control>().Select(c => c.Text)));
                    oBox.Close();
                };
                oPerson.Start();
                fJob();
            }
            return oSaid;
        }

        // Open of a panel another operator holds: refused with a message naming the holder; once the holder's
        // panel engine lets it go (ReleasePanel), the open takes the lock.
        [Fact]
        public void APanelOpenElsewhereIsRefusedUntilItsHolderReleasesIt()
        {
            string sPanel = CUtility.GetGUID();
            CLock_UnLock oHolder = new CLock_UnLock();
            Assert.True(oHolder.LockPanel(sPanel, Operator("ann", 15)));

            bool bTaken = true;
            List<string> oSaid = Answering(() => bTaken = new CLock_UnLock().LockPanel(sPanel, Operator("bob", 2)));
            Assert.False(bTaken);
            Assert.Single(oSaid);

            oHolder.ReleasePanel();
            CLock_UnLock oSecond = new CLock_UnLock();
            Assert.True(oSecond.LockPanel(sPanel, Operator("bob", 2)));
            oSecond.ReleasePanel();
        }

        // Help > About: the About box shows the product's version.
        [Fact]
        public void AboutShowsTheVersion()
        {
            string sVersion = null;
            using (Timer oPerson = new Timer { Interval = 50 })
            {
                oPerson.Tick += (s, e) =>
                {
                    Form oAbout = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is CAbout && f.Visible);
                    if (oAbout == null)
                        return;
                    sVersion = oAbout.Controls.Find("txtRef", true).Single().Text;
                    oAbout.Close();
                };
                oPerson.Start();
                new CAbout().DisplayDialog();
            }
            Assert.Equal(CGlobalSettings.GetFolderValue(FolderType.ProductRelease) + "\\", sVersion);
        }
    }
}
