// Example: the COM host's part. It creates the wizard's COM class by its ProgId clsFirmwareUpdate_NET.CFirmwareManager
// (looked up in the assembly's attributes, as Mono has no COM activation), tells it the panel account, hands it an
// ICommUtility that reaches the panel through DalleLix (TCP) and shows the wizard until it closes. The database is the
// one the program's settings name.
// Run: MONO_IOMAP=all mono FirmwareUpdate/example/bin/Debug/FirmwareUpdateExample.exe PANEL-GUID [host] [port]
using System;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DalleLix;
using FirmwareManagerTypeLib.FirmwareManagerTypeLib;
using FirmwareUpdate;

static class Example
{
    // The host's connection to the panel: what the wizard sends goes out, what the panel answers goes to the wizard.
    class PanelConnection : ICommUtility
    {
        readonly Network m_network = new Network { Transport = Network.Protocol.TCP };
        IFirmwareUpdate m_wizard;
        string m_host, m_port;

        public PanelConnection(string host, string port)
        {
            m_host = host;
            m_port = port;
            m_network.StatusCallback += message => Console.WriteLine("status: " + message);
            m_network.OnReceive += () =>
            {
                object data = null;
                string from = null;
                if (m_network.Receive(ref data, ref from) > 0)
                    m_wizard.DataReceived(ref data);
            };
            Open();
        }

        void Open()
        {
            string localPort = "";
            int timeOut = 3000;
            m_network.Open(ref localPort, ref timeOut);
        }

        public void setWizardObject(IFirmwareUpdate pWizard) { m_wizard = pWizard; }

        public int SendData(ref object pData)
        {
            int sent = m_network.Send(ref pData, ref m_host, ref m_port);
            Console.WriteLine("sent " + sent + " bytes");
            return sent;
        }

        public bool Reconnect()
        {
            m_network.Close();
            Open();
            try
            {
                using (new TcpClient(m_host, int.Parse(m_port)))
                    Console.WriteLine("panel reachable again");
                return true;
            }
            catch (SocketException ex)
            {
                Console.WriteLine("reconnect: " + ex.Message);
                return false;
            }
        }
    }

    [STAThread]
    static void Main(string[] args)
    {
        Type type = typeof(CFirmwareUpdate).Assembly.GetTypes()
            .Single(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == "clsFirmwareUpdate_NET.CFirmwareManager"));
        CFirmwareUpdate update = (CFirmwareUpdate)Activator.CreateInstance(type);
        update.SetPanelGUID(args[0]);
        update.ShowWizard(new PanelConnection(args.Length > 1 ? args[1] : "127.0.0.1", args.Length > 2 ? args[2] : "7700"));
        Application.Run(Application.OpenForms[0]);
        Console.WriteLine("wizard closed");
    }
}
