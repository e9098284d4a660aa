// Stand-in for the panel engines (vendor COM and .NET libraries that cannot be had): what both engines do
// through ViperTLB._IMainInterface. DisplayPanelAccount opens a plain window for the account it is given
// (the account's GUID, the operator and the operation levels handed in) with the call-backs the interface
// offers: History and Compare call the program back through ICallBack, and closing the window calls
// HideMainApp(false) so the program shows its main window again. One account is open at a time. A RAM II
// panel's conversion (ImportRAMII) is not done: its data stays as the DSF file holds it.
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RAMV;

namespace ViperLegacy
{
    public class PanelEngine : ViperTLB._IMainInterface
    {
        /// <summary>What DisplayPanelAccount answers while an account is already open (the program shows "already running").</summary>
        public const int INSTANCE_RUNNING = -2147218297;

        private Form m_oWindow;
        private ICallBack m_oCallBack;
        private Mutex m_oRPSMutex;

        public int DisplayPanelAccount(ICallBack oCallBack, string sPanelGUID, short OperatorLevel, string OperatorGUID, object Features)
        {
            if (IsInstanceRunning())
                return INSTANCE_RUNNING;
            m_oCallBack = oCallBack;
            m_oRPSMutex = new Mutex(false, "RPS");
            string levels = Features is Array ? string.Join(", ", ((Array)Features).Cast<object>()) : Convert.ToString(Features);

            m_oWindow = new Form { Text = "Panel account " + sPanelGUID, Width = 480, Height = 240, StartPosition = FormStartPosition.CenterScreen };
            FlowLayoutPanel view = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            Label compared = new Label { AutoSize = true };
            view.Controls.Add(new Label { Name = "lblAccount", AutoSize = true, Text = "Account: " + sPanelGUID });
            view.Controls.Add(new Label { Name = "lblOperator", AutoSize = true, Text = "Operator: " + OperatorGUID + " (level " + OperatorLevel + ")" });
            view.Controls.Add(new Label { Name = "lblFeatures", AutoSize = true, Text = "Operation levels: " + levels });
            Button history = new Button { Name = "btnHistory", Text = "History", AutoSize = true };
            history.Click += (o, e) => m_oCallBack.ShowHistory(sPanelGUID, string.Empty);
            Button compare = new Button { Name = "btnCompare", Text = "Compare", AutoSize = true };
            compare.Click += (o, e) =>
            {
                string sID = string.Empty, sName = string.Empty, sPif = string.Empty;
                object oData = null;
                if (m_oCallBack.ShowCompareList(0, ref sID, ref sName, ref sPif, ref oData) == 0)
                    compared.Text = "Compare with: " + sName + " (" + sID + ") " + sPif;
            };
            view.Controls.Add(history);
            view.Controls.Add(compare);
            view.Controls.Add(compared);
            m_oWindow.Controls.Add(view);
            m_oWindow.FormClosed += (o, e) => Closed();
            m_oWindow.Show();
            return 0;
        }

        public int Terminate()
        {
            m_oCallBack = null;
            if (IsInstanceRunning())
                m_oWindow.Close();
            return 0;
        }

        /// <summary>
        /// A RAM II panel's conversion is the engine's and cannot be had: the account keeps the panel data as the DSF
        /// file holds it (in the file sPifFile names) and the description it has; no account data is read from it.
        /// </summary>
        public int ImportRAMII(ref string sFileName, int iPanelType, ref string sPifFile, ref string sPifDefinition, ref string sDescription, ref string sAccountData)
        {
            sAccountData = string.Empty;
            return 0;
        }

        /// <summary>Another operator asked for the panel: the account open here is closed (nothing is kept unsaved here, whatever bSave says).</summary>
        public bool ReleasePanel(short iOperatorId, bool bSave)
        {
            if (!IsInstanceRunning())
                return false;
            m_oWindow.Close();
            return true;
        }

        public bool IsInstanceRunning()
        {
            return m_oWindow != null && !m_oWindow.IsDisposed;
        }

        /// <summary>Closes the named mutex that marks an open panel session, if this engine still holds one.</summary>
        protected void CloseMutex()
        {
            if (m_oRPSMutex != null)
            {
                m_oRPSMutex.Close();
                m_oRPSMutex = null;
            }
        }

        private void Closed()
        {
            m_oWindow = null;
            CloseMutex();
            if (m_oCallBack != null)
                m_oCallBack.HideMainApp(false);
        }
    }
}
