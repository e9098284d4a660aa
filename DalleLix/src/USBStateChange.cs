namespace DalleLix
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Hidden borderless window that exists only to receive device-change messages. It raises
    /// OnUSBChange when a COM port whose description contains the given name is present.
    /// </summary>
    public class USBStateChange : Form, IDisposable
    {
        /// <summary>
        /// Instance of DetectUSBChange
        /// </summary>
        private DetectUSBChange m_detectUSBChange;
        /// <summary>
        /// Thread instances
        /// </summary>
        private Thread usbThread;
        /// <summary>
        /// Declares delegate for USB event
        /// </summary>
        public delegate void USBEvent();
        /// <summary>
        /// Defines an event
        /// </summary>
        public event USBEvent OnUSBChange;
        /// <summary>
        /// Holds USB Name
        /// </summary>
        private string m_USBname = string.Empty;
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="usbName"></param>
        public USBStateChange(string usbName)
        {
            InitializeComponent();

            if (usbName != string.Empty)
            {
                m_USBname = usbName;
                m_detectUSBChange = new DetectUSBChange();
                m_detectUSBChange.USBChangeOccurred += new DetectUSBChange.DriveDetectorEventHandler(this.OnUsbChangeOccurred);
            }
        }
        /// <summary>
        /// Defines WndProc method to process the USB change
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, and every message is then passed to DetectUSBChange for
            // it to recognise device changes.
            base.WndProc(ref m);

            if (m_detectUSBChange != null)
            {
                m_detectUSBChange.WndProc(ref m);
            }           
        }
        /// <summary>
        /// Occurs after the system detects any change in USB
        /// </summary>
        /// <param name="o"></param>
        /// <param name="a"></param>
        private void OnUsbChangeOccurred(object o, DriveDetectorEventArgs a)
        {    
            // The COM port query runs on a new MTA thread for each device change, keeping the
            // window's message loop unblocked. Overlapping changes each start their own thread,
            // and only the last one is tracked.
            ThreadStart threadStartInstance = new ThreadStart(GetUSBDevices);
            usbThread = new Thread(threadStartInstance);
            usbThread.SetApartmentState(ApartmentState.MTA);
            usbThread.Start();
        }
        /// <summary>
        /// Gets COM Ports and its info
        /// </summary>
        private void GetUSBDevices()
        {
            try
            {
                List<COMPortInfo> comPortInfoList = COMPortInfo.GetCOMPortsInfo();
                List<string> comPortString = new List<string>();
                foreach (COMPortInfo com in comPortInfoList)
                {
                    string comDescription = com.Description;
                    // Trims the trailing "(COMn)" suffix before matching. A description with no
                    // "(" makes Substring throw, which ends the loop silently.
                    comDescription = comDescription.Substring(0, comDescription.LastIndexOf("(")); //NOSONAR it is need to get COM ports actual name
                    string info = com.Name + " - " + comDescription;
                    comPortString.Add(info);
                    if (comDescription.Contains(m_USBname) && this.OnUSBChange != null)
                    {
                        // Fires on the worker thread, not the UI thread. It fires once for every
                        // matching port, on both insertion and removal events.
                        OnUSBChange();
                    }
                }
            }
            catch (Exception)
            {
                //do nothings
            }            
        }

        public void Dispose()
        {
            // Only the most recently started query thread is aborted.
            if ((usbThread != null) && (usbThread.IsAlive))
            {
                usbThread.Abort();
            }

            if (m_detectUSBChange != null)
            {
                m_detectUSBChange.USBChangeOccurred -= new DetectUSBChange.DriveDetectorEventHandler(this.OnUsbChangeOccurred);
            }

            base.Dispose();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // USBStateChange
            // 
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBStateChange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);
        }
    }
}
