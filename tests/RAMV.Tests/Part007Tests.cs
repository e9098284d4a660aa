using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DalleLix;
using FirmwareManagerTypeLib.FirmwareManagerTypeLib;
using FirmwareUpdate;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using Xunit;
using static RAMV.Tests.TestForms;

namespace RAMV.Tests
{
    // The firmware update wizard as a COM host starts it: CFirmwareUpdate.ShowWizard with a connection to the panel
    // stand-in through DalleLix, on the program's database (Part002Tests' stand-in and settings). The wizard runs on
    // the test's thread; a WinForms timer plays the operator.
    [Collection("Part002")]
    public class Part007Tests : IDisposable
    {
        readonly Part002Tests m_database = new Part002Tests();
        readonly Panel.PanelResponder m_panel = new Panel.PanelResponder();
        readonly MemoryStream m_received = new MemoryStream();
        readonly string m_firmware = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N") + ".bin");
        readonly string m_guid = CUtility.GetGUID();

        public Part007Tests()
        {
            m_panel.Received += data => { lock (m_received) m_received.Write(data, 0, data.Length); };
            m_panel.Start(0);
            // A GV4 panel (type 72) on firmware 1.10; the firmware file is version 2.00 of module group 7, which is kept
            // for types 72 and 83.
            Sql("INSERT INTO Module_Details (Module_ID, Firmware_Type, Firmware_Sub_Type, Module_Name) VALUES (N'7', N'Panel', N'Main', N'Main board')",
                "INSERT INTO Panel_Module_ID_Grouping (PanelID, ModuleID) VALUES (72, N'7')",
                "INSERT INTO Panel_Module_ID_Grouping (PanelID, ModuleID) VALUES (83, N'7')",
                "INSERT INTO LocalFirmwares (GUID, FileName, GroupID, Version) VALUES (N'{F1}', N'" + Path.GetFileName(m_firmware) + "', N'7', N'2.00')");
            CAccountData account = CAccountData.Create();
            account.GUID = m_guid;
            account.Name = "Shop";
            account.Category = "U";
            account.PanelType = 72;
            account.AccountID = "1234";
            account.RomRevision = "1.10";
            CDatabaseManager.GetInstance().InsertRecord(DataType.Account, account);
        }

        public void Dispose()
        {
            m_panel.Stop();
            m_database.Dispose();
            File.Delete(m_firmware);
        }

        static void Sql(params string[] commands)
        {
            using (SqlConnection c = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
            {
                c.Open();
                foreach (string command in commands)
                    new SqlCommand(command, c).ExecuteNonQuery();
            }
        }

        // The host's connection: DalleLix over TCP to the panel stand-in; what the panel answers goes to the wizard.
        class Host : ICommUtility
        {
            readonly Network m_network = new Network { Transport = Network.Protocol.TCP };
            IFirmwareUpdate m_wizard;
            string m_ip = "127.0.0.1", m_port;
            public readonly List<int> Sent = new List<int>();
            public int Reconnects;

            public Host(int port)
            {
                m_port = port.ToString();
                m_network.OnReceive += () => { object data = null; string from = null; if (m_network.Receive(ref data, ref from) > 0) m_wizard.DataReceived(ref data); };
                Open();
            }

            void Open() { string local = ""; int timeOut = 3000; m_network.Open(ref local, ref timeOut); }
            public void setWizardObject(IFirmwareUpdate pWizard) { m_wizard = pWizard; }
            public int SendData(ref object pData) { Sent.Add(((byte[])pData).Length); return m_network.Send(ref pData, ref m_ip, ref m_port); }

            public bool Reconnect()
            {
                Reconnects++;
                m_network.Close();
                Open();
                try { using (new TcpClient(m_ip, int.Parse(m_port))) return true; } catch (SocketException) { return false; }
            }
        }

        // Shows the wizard and, every 50 ms, runs the first step not yet done (a step gives false while it waits for its
        // page); a box the wizard opens is answered by its button `answer` (else closed) from a timer of its own, as
        // Mono does not raise a timer again while its tick is still running. The wizard must close by itself within a minute.
        static Host Run(string guid, int port, string answer, params Func<FirmwareWizard, bool>[] steps)
        {
            Host host = new Host(port);
            CFirmwareUpdate update = new CFirmwareUpdate();
            update.SetPanelGUID(guid);
            update.ShowWizard(host);
            FirmwareWizard wizard = Application.OpenForms.OfType<FirmwareWizard>().Single();
            int done = 0;
            bool timedOut = false;
            Timer person = new Timer { Interval = 50 }, boxes = new Timer { Interval = 50 }, limit = new Timer { Interval = 60000 };
            person.Tick += (s, e) => { if (done < steps.Length && steps[done](wizard)) done++; };
            boxes.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                Button button = modal == null ? null : Descendants(modal).OfType<Button>().FirstOrDefault(b => b.Text == answer);
                if (button != null) button.PerformClick(); else if (modal != null) modal.Close();
            };
            limit.Tick += (s, e) => { timedOut = true; wizard.Dispose(); };
            foreach (Timer timer in new[] { person, boxes, limit }) timer.Start();
            Application.Run(wizard);
            foreach (Timer timer in new[] { person, boxes, limit }) timer.Dispose();
            Assert.Equal(steps.Length, done);
            Assert.False(timedOut);
            return host;
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        static bool Shown(FirmwareWizard wizard, string page)
        {
            return wizard.Controls.Find(page, true).Single().Visible && wizard.btnNext.Enabled;
        }

        static bool Next(FirmwareWizard wizard)
        {
            wizard.btnNext.PerformClick();
            return true;
        }

        [Fact]
        public void FirmwareGoesToThePanelInPacketsAndTheAccountIsBackedUpBeforeItsPanelTypeChanges()
        {
            byte[] image = new byte[5000];
            new Random(7).NextBytes(image);
            File.WriteAllBytes(m_firmware, image);
            string message = null;

            Host host = Run(m_guid, m_panel.Port, "OK",
                Next,
                w => { Find<TextBox>(w, "txtFileName").Text = m_firmware; return Next(w); },
                w => { Find<RadioButton>(w, "rbAccept").Checked = true; return Next(w); },
                w => Shown(w, "AutomaticReconnect") && (Find<NumericUpDown>(w, "nudMinutes").Value = 0) == 0 && Next(w),
                w => Shown(w, "MsgBoard") && (message = Find<Label>(w, "lblMessage").Text) != null && Next(w));

            Assert.Equal(new[] { 1460, 1460, 1460, 620, "Main board".Length }, host.Sent);
            Assert.Equal(image.Concat(Encoding.ASCII.GetBytes("Main board")), m_received.ToArray());
            Assert.Equal(1, host.Reconnects);
            // The panel moved from firmware 1.10 to 2.00, so the account is to take type 83 once it is backed up. The backup
            // cannot number its data file: CLottery reads tblLottery's counters through hidden strings (README), so it
            // fails, and the account keeps its type.
            Assert.Equal("The firmware update is complete, but the account could not be backed up, so its panel type was not changed.", message);
            Assert.Empty(CDatabaseManager.GetInstance().GetDataTable(TableType.AllAccounts).Select("Name LIKE 'Shop_back*'"));
            Assert.Equal(72, ((CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, m_guid)).PanelType);
        }

        [Fact]
        public void AMissingFileIsShownAndARefusedDisclaimerLetsNothingGoToThePanel()
        {
            File.WriteAllBytes(m_firmware, new byte[100]);
            bool stayed = false, nextOffered = true;

            Run(m_guid, m_panel.Port, "Yes",
                Next,
                w => { Find<TextBox>(w, "txtFileName").Text = m_firmware + ".missing"; return Next(w); },
                w => { stayed = Shown(w, "FileSelectionBox"); Find<TextBox>(w, "txtFileName").Text = m_firmware; return Next(w); },
                w => { Find<RadioButton>(w, "rbDecline").Checked = true; nextOffered = w.btnNext.Enabled; Next(w); return true; },
                w => { w.btnCancel.PerformClick(); return true; });

            Assert.True(stayed);
            Assert.False(nextOffered);
            Assert.Equal(0, m_received.Length);
        }
    }
}
