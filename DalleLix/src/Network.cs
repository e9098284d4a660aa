using System;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;
namespace DalleLix
{
    /// <summary>
    /// States event to communicate the current step in the push process.
    /// </summary>
    /// <remarks>
    /// Since the push being asynchronous the events generated can be communicated
    /// back to the client so that it can take any action if needed.
    /// </remarks>
    public delegate void StateCallBack(string errorMessage);

    /// <summary>
    /// COM-visible facade that picks one IConnectProtocol implementation from Transport,
    /// IsMode2Connection and UseSSL, and forwards open, send and receive to it. DataEvents supplies
    /// the events that COM clients can sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(DataEvents), typeof(IIxdalinConnect))]
    [Guid("F1A11305-72DD-3281-86E0-D842FE1F1370")]
    public class Network : IIxdalinConnect, IDisposable
    {
        // delegate object decleration
        public delegate void DataEvent();

        /// <summary>
        /// This nested delegate shares its name with the namespace-level StateCallBack, so the
        /// StatusCallback event uses this type and not the outer one.
        /// </summary>
        public delegate void StateCallBack(string errorMessage);

        #region Variables Region

        /// <summary>
        /// Occurs when data is received on a network connection.
        /// </summary>
        /// <remarks>
        /// This will be raised when data is received on a connection (UDP or TCP). data can 
        /// be read through the data parameter on the Network object.
        /// </remarks>
        public event DataEvent OnReceive;

        /// <summary>
        /// Stays true, so ReportState always forwards messages whenever a StatusCallback handler is
        /// attached.
        /// </summary>
        private bool m_Debug = true;

        BackgroundWorker m_oWorker;

        /// <summary>
        /// These statics are shared by every Network instance. Each Send overwrites them, so they
        /// hold the target of the most recent send from any instance.
        /// </summary>
        public static string PanelIpAddress = string.Empty;
        public static string PanelPort = string.Empty;
        public static string RpsPassword = string.Empty;
        /// <summary>
        /// Set by the worker's completion handler. Open spins on the per-instance m_workDone
        /// instead, so two instances do not see each other's completion.
        /// </summary>
        public static bool isWorkDone = false;
        private bool m_workDone = false;

        /// <summary>
        /// Returns the local port of the UDP or TCP connection.
        /// </summary>
        private int m_localPort = 0;

        /// <summary>
        /// Returns the remote port of the UDP or TCP connection.
        /// </summary>
        private int m_remotePort = 0;

        /// <summary>
        /// Returns the IP Address of the UDP or TCP connection.
        /// </summary>
        private string m_ipAddress = null;

        private IPVersion m_IPVersion;

        /// <summary>
        /// Identifies with which protocol the connection is being made. Can be TCP or UDP.
        /// </summary>
        /// <remarks>
        /// This property must be set before a TCP or UDP connection is made.
        /// </remarks>
        private Protocol m_transport = Protocol.UDP;

        private string m_PanelPassword = string.Empty;

        private bool m_useSSL = true;
        private int timeOutWCS = 3000;
        /// <summary>
        /// Null until Open runs and again after Close, so Send and Receive before Open throw a
        /// NullReferenceException. Send catches it; Receive does not.
        /// </summary>
        private IConnectProtocol m_ixdalinProtocol;
        private DalleLixLogFileManager logInfo;
        private IxdalinTCPSSLMode2 objIxdalinTCPSSLMode2;

        // members for web sockets
        string _wsUrl;
        string _userName;
        string _password;
        string _proxyUrl;
        int _proxyPort;
        string _proxyPassword;
        string _proxyUserName;
        bool _useProxy;
        string _useProxyDomain;
        /// <summary>
        /// Set only for WCS, parsed from the password argument of SetWebSocketCredentials.
        /// </summary>
        int _cellPort;
        bool _useDefaultProxyCredentials;
        public string _protocolWCC;
        private bool m_IsUSBPortOpen = false;  
        private int m_USBReadTimeOut;  
        #endregion

        #region Public Accessible Methods

        public event StateCallBack StatusCallback;
        /// <summary>
        /// The Transport property identifies the protocol to use for communication with the Panel. 
        /// </summary>
        /// <remarks>
        /// The Transport property identifies the protocol to use for communication with the Panel. 
        /// The default is UDP. If you plan on updating the Panels programming you will need to use the UDP protocol.
        /// If the Panel is running any other transactions you should use the TCP protocol.
        /// </remarks>
        public Protocol Transport
        {
            get { return m_transport; }
            set { m_transport = value; }
        }

        /// <summary>
        /// The UseSSL property identifies if Network will use SSL for encrypted communication.
        /// </summary>
        /// <remarks>
        /// The UseSSL property identifies if the SSL encryption will be used or not.  
        /// </remarks>
        public bool UseSSL
        {
            get { return m_useSSL; }
            set { m_useSSL = value; }
        }

        /// <summary>
        /// The LocalPort property returns port associated with the open network connection.
        /// </summary>
        public int LocalPort
        {
            get { return m_localPort; }
        }

        /// <summary>
        /// The RemotePort property returns port associated with the remote ip address of this network object.
        /// </summary>
        /// <remarks>
        /// This property may not be accurate until after a call to the GetRemoteIP function is called.
        /// </remarks>
        public int RemotePort
        {
            get { return m_remotePort; }
        }

        /// <summary>
        /// The LocalIP property returns the local IP assigned to the connection.
        /// </summary>
        public string LocalIP
        {
            get { return m_ipAddress; }
        }
        /// <summary>
        /// Must be set before Open. It selects the Mode2 classes for TCP (with or without SSL) and
        /// for CBS, but has no effect on UDP, WCS, WCC or USB.
        /// </summary>
        public bool IsMode2Connection = false;
		public bool EnableMode2Format3 = false;
        public bool IsUSBPortOpen
        {
            get { return m_IsUSBPortOpen; }
            set { m_IsUSBPortOpen = value; }
        }
        public int USBReadTimeOut
        {
            get { return m_USBReadTimeOut; }
            set { m_USBReadTimeOut = value; }
        }

        public string ProtocolWCC
        {
            get { return _protocolWCC; }
            set { _protocolWCC = value; }
        }
        #endregion

        #region Opening and Closing Connections to Panel

        /// <summary>
        /// Starts with UseSSL on and Transport as UDP, and with no protocol object until Open is
        /// called.
        /// </summary>
        public Network()
        {
            m_localPort = 0;
            m_ipAddress = null;
            m_useSSL = true;
            ReportState("Network c-tor");
            IsMode2Connection = false;
        }
        #endregion

        /// <summary>
        /// This function is to switch the protocol between TCP and UDP
        /// </summary>
        public void SwitchProtocol()
        {
            // An empty port and a timeout of 3000 match Open's declared defaults, so the reopened
            // connection uses the default local port.
            string port = "";
            int timeout = 3000;
            ///UDP to TCP or TCP to UDP
            Protocol currProtocol = m_transport;
            Protocol newProtocol = Protocol.TCP;
            // The old connection is closed before the transport flag changes, so Close acts on the
            // previous protocol object.
            Close();
            if (currProtocol == Protocol.TCP)
            {
                newProtocol = Protocol.UDP;
            }
            // Pauses three seconds between closing and reopening. This blocks the calling thread.
            Thread.Sleep(3000);
            m_transport = newProtocol;
            Open(ref port, ref timeout);
        }

        public delegate void USBStateChangeEvent();
        public event USBStateChangeEvent OnUSBStateChange;
        private void RaiseUSBChange()
        {
                if (OnUSBStateChange != null)
                    OnUSBStateChange.Invoke();
        }
        /// <summary>
        /// This function receives the message received at socket level and pass the info to next level
        /// </summary>
        /// <param name="ip">Panel IP which is send the data</param>
        private void LowLevelReceive(string ip)
        {
            // The IP version is only recomputed when the sender address differs from the stored
            // one, including the first receive when none is stored yet.
            bool IpChange = false;
            if (ip != null)
            {
                if (m_ipAddress == null)
                {
                    IpChange = true;
                }
                else if (!m_ipAddress.Equals(ip))
                {
                    IpChange = true;
                }
            }
            if (IpChange)
            {
                DetermineIPVersion(ip);
            }
            // Overwritten even when ip is null, which clears LocalIP.
            m_ipAddress = ip;
            if (OnReceive != null)
                OnReceive();
        }

        public void InitializeUSBStateChange(ref string usbName)
        {
            // An empty name creates no hidden window, so OnUSBStateChange will never fire.
            if (usbName != string.Empty)
            {
                USBStateChange objStateChange = new USBStateChange(usbName);
                objStateChange.OnUSBChange += new USBStateChange.USBEvent(RaiseUSBChange);
                objStateChange.Visible = false;
                // The form must be shown, even though it is invisible, so it gets a window handle
                // and receives device-change messages through WndProc. Each call creates another
                // form.
                objStateChange.Show();
            }
        }

        /// <summary>
        /// How the arguments are used depends on the Transport at call time, so set Transport
        /// first. For WCS and WCC, userName is stored as the proxy domain. For WCS, password must
        /// be an integer cell port or Convert.ToInt32 throws. For any other transport, nothing is
        /// stored.
        /// </summary>
        public void SetWebSocketCredentials(string url, string userName, string password,
            string proxyUrl, int proxyPort,
            string proxyUser, string proxyPassword,
            bool useProxy, bool useProxDefaultCredentials)
        {
            if (Transport == Protocol.CBS)
            {
                _wsUrl = url;
                _userName = userName;
                _password = password;
                _proxyUrl = proxyUrl;
                _proxyPort = proxyPort;
                _proxyPassword = proxyPassword;
                _proxyUserName = proxyUser;
                _useProxy = useProxy;
                _useDefaultProxyCredentials = useProxDefaultCredentials;
            }
            else if (Transport == Protocol.WCS)
            {
                _wsUrl = url;
                _proxyUrl = proxyUrl;
                _proxyPort = proxyPort;
                _proxyPassword = proxyPassword;
                _proxyUserName = proxyUser;
                _useProxy = useProxy;
                _useDefaultProxyCredentials = useProxDefaultCredentials;
                _useProxyDomain = userName;
                _cellPort = Convert.ToInt32(password);
            }
            else if (Transport == Protocol.WCC)
            {
                _wsUrl = url;
                _proxyUrl = proxyUrl;
                _proxyPort = proxyPort;
                _proxyPassword = proxyPassword;
                _proxyUserName = proxyUser;
                _useProxy = useProxy;
                _useDefaultProxyCredentials = useProxDefaultCredentials;
                _useProxyDomain = userName;
            }
        }

        /// <summary>
        /// Builds a new protocol object for the current Transport and opens it. Any exception is
        /// reported through StatusCallback as an open exception, and IsUSBPortOpen is reset.
        /// </summary>
        public void Open([Optional, DefaultParameterValue("")] ref string port, [Optional, DefaultParameterValue(3000)] ref int timeOut)
        {
            try
            {
                int localport = 0;
                if (m_transport == Protocol.UDP)
                {
                    ReportState("In Open as UDP to port: " + port);
                    // A missing or non-numeric port leaves m_localPort at its previous value.
                    if (port != null && port.Length > 0 && Int32.TryParse(port, out localport))
                        m_localPort = localport;
                    m_ixdalinProtocol = new IxdalinUDP();
                    ((IxdalinUDP)m_ixdalinProtocol).OnReceive += new IxdalinUDP.ReceiveEvent(LowLevelReceive);
                    ((IxdalinUDP)m_ixdalinProtocol).BubbleUP += new IxdalinUDP.BubbleUpEvent(Network_BubbleUP);
                }
                else if (m_transport == Protocol.TCP)
                {
                    if (m_useSSL)
                    {
                        if (IsMode2Connection)
                        {
                            m_ixdalinProtocol = new IxdalinTCPSSLMode2();
                            ((IxdalinTCPSSLMode2)m_ixdalinProtocol).OnReceive += new IxdalinTCPSSLMode2.ReceiveEvent(LowLevelReceive);
                            ((IxdalinTCPSSLMode2)m_ixdalinProtocol).BubbleUP += new IxdalinTCPSSLMode2.BubbleUpEvent(Network_BubbleUP);
                        }
                        else
                        {
                            m_ixdalinProtocol = new IxdalinTCPSSL();
                            ((IxdalinTCPSSL)m_ixdalinProtocol).OnReceive += new IxdalinTCPSSL.ReceiveEvent(LowLevelReceive);
                            ((IxdalinTCPSSL)m_ixdalinProtocol).BubbleUP += new IxdalinTCPSSL.BubbleUpEvent(Network_BubbleUP);
                        }
                    }
                    else
                    {
                        // Without SSL, Mode2 still uses the IxdalinTCPSSLMode2 class. Plain
                        // IxdalinTCP attaches no BubbleUP handler, so its status messages never
                        // reach StatusCallback.
                        if (IsMode2Connection)
                        {
                            m_ixdalinProtocol = new IxdalinTCPSSLMode2();
                            ((IxdalinTCPSSLMode2)m_ixdalinProtocol).OnReceive += new IxdalinTCPSSLMode2.ReceiveEvent(LowLevelReceive);
                            ((IxdalinTCPSSLMode2)m_ixdalinProtocol).BubbleUP += new IxdalinTCPSSLMode2.BubbleUpEvent(Network_BubbleUP);
                        }
                        else
                        {
                            m_ixdalinProtocol = new IxdalinTCP();
                            ((IxdalinTCP)m_ixdalinProtocol).OnReceive += new IxdalinTCP.ReceiveEvent(LowLevelReceive);
                        }
                    }
                }
                else if (m_transport == Protocol.CBS)
                {
                    if (IsMode2Connection)
                    {
                        m_ixdalinProtocol = new IxdalinCBSMode2();
                        ((IxdalinCBSMode2)m_ixdalinProtocol).WSUrl = _wsUrl;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).UserName = _userName;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).Password = _password;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).ProxyUrl = _proxyUrl;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).ProxyPort = _proxyPort;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).ProxyPassword = _proxyPassword;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).ProxyUserName = _proxyUserName;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).UseProxy = _useProxy;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).UseDefaultProxyCredentials = _useDefaultProxyCredentials;
                        ((IxdalinCBSMode2)m_ixdalinProtocol).OnReceive += new IxdalinCBSMode2.ReceiveEvent(LowLevelReceive);
                        ((IxdalinCBSMode2)m_ixdalinProtocol).BubbleUP += new IxdalinCBSMode2.BubbleUpEvent(Network_BubbleUP);
                    }
                    else
                    {
                        m_ixdalinProtocol = new IxdalinCBS();
                        ((IxdalinCBS)m_ixdalinProtocol).WSUrl = _wsUrl;
                        ((IxdalinCBS)m_ixdalinProtocol).UserName = _userName;
                        ((IxdalinCBS)m_ixdalinProtocol).Password = _password;
                        ((IxdalinCBS)m_ixdalinProtocol).ProxyUrl = _proxyUrl;
                        ((IxdalinCBS)m_ixdalinProtocol).ProxyPort = _proxyPort;
                        ((IxdalinCBS)m_ixdalinProtocol).ProxyPassword = _proxyPassword;
                        ((IxdalinCBS)m_ixdalinProtocol).ProxyUserName = _proxyUserName;
                        ((IxdalinCBS)m_ixdalinProtocol).UseProxy = _useProxy;
                        ((IxdalinCBS)m_ixdalinProtocol).UseDefaultProxyCredentials = _useDefaultProxyCredentials;
                        ((IxdalinCBS)m_ixdalinProtocol).OnReceive += new IxdalinCBS.ReceiveEvent(LowLevelReceive);
                        ((IxdalinCBS)m_ixdalinProtocol).BubbleUP += new IxdalinCBS.BubbleUpEvent(Network_BubbleUP);
                    }
                }
                else if (m_transport == Protocol.WCS)
                {
                    m_ixdalinProtocol = new IxdalinWCS();
                    ((IxdalinWCS)m_ixdalinProtocol).WSUrl = _wsUrl;
                    ((IxdalinWCS)m_ixdalinProtocol).ProxyUrl = _proxyUrl;
                    ((IxdalinWCS)m_ixdalinProtocol).ProxyPort = _proxyPort;
                    ((IxdalinWCS)m_ixdalinProtocol).ProxyPassword = _proxyPassword;
                    ((IxdalinWCS)m_ixdalinProtocol).ProxyUserName = _proxyUserName;
                    ((IxdalinWCS)m_ixdalinProtocol).UseProxy = _useProxy;
                    ((IxdalinWCS)m_ixdalinProtocol).UseDefaultProxyCredentials = _useDefaultProxyCredentials;
                    ((IxdalinWCS)m_ixdalinProtocol).ProxyDomain = _useProxyDomain;
                    ((IxdalinWCS)m_ixdalinProtocol).CellPort = _cellPort;
                    ((IxdalinWCS)m_ixdalinProtocol).OnReceive += new IxdalinWCS.ReceiveEvent(LowLevelReceive);
                    ((IxdalinWCS)m_ixdalinProtocol).BubbleUP += new IxdalinWCS.BubbleUpEvent(Network_BubbleUP);
                    // Open's ref parameters cannot be captured by the worker, so they are copied
                    // into fields that m_oWorker_DoWork passes on.
                    portWCS = port;
                    timeOutWCS = timeOut;
                    
                    m_oWorker = new BackgroundWorker();
                    m_oWorker.DoWork += new DoWorkEventHandler(m_oWorker_DoWork);
                    m_oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oWorker_RunWorkerCompleted);
                    m_oWorker.RunWorkerAsync();
                    // Pumps Windows messages until the worker completes, keeping a UI thread
                    // responsive. The method does not return until the open finishes; an
                    // exception inside DoWork is reported by the completion handler.
                    while (!m_workDone)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    m_workDone = false;
                    isWorkDone = false;
                }
                else if (m_transport == Protocol.WCC)
                {
                    m_ixdalinProtocol = new IxdalinWCC();
                    ((IxdalinWCC)m_ixdalinProtocol).WSUrl = _wsUrl;
                    ((IxdalinWCC)m_ixdalinProtocol).ProxyUrl = _proxyUrl;
                    ((IxdalinWCC)m_ixdalinProtocol).ProxyPort = _proxyPort;
                    ((IxdalinWCC)m_ixdalinProtocol).ProxyPassword = _proxyPassword;
                    ((IxdalinWCC)m_ixdalinProtocol).ProxyUserName = _proxyUserName;
                    ((IxdalinWCC)m_ixdalinProtocol).UseProxy = _useProxy;
                    ((IxdalinWCC)m_ixdalinProtocol).UseDefaultProxyCredentials = _useDefaultProxyCredentials;
                    ((IxdalinWCC)m_ixdalinProtocol).ProxyDomain = _useProxyDomain;
                    ((IxdalinWCC)m_ixdalinProtocol).Protocol = _protocolWCC;
                    ((IxdalinWCC)m_ixdalinProtocol).OnReceive += new IxdalinWCC.ReceiveEvent(LowLevelReceive);
                    ((IxdalinWCC)m_ixdalinProtocol).BubbleUP += new IxdalinWCC.BubbleUpEvent(Network_BubbleUP);
                   

                    m_oWorker = new BackgroundWorker();
                    m_oWorker.DoWork += new DoWorkEventHandler(m_oWorker_DoWork);
                    m_oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oWorker_RunWorkerCompleted);
                    m_oWorker.RunWorkerAsync();
                    while (!m_workDone)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    m_workDone = false;
                    isWorkDone = false;
                }
                else if (m_transport == Protocol.USB)
                {
                    if (port != null && port.Length > 0 && Int32.TryParse(port, out localport))
                        m_localPort = localport;
                    m_ixdalinProtocol = new IxdalinUSB();
                    ((IxdalinUSB)m_ixdalinProtocol).Port = (port);
                    ((IxdalinUSB)m_ixdalinProtocol).OnReceive += new IxdalinUSB.ReceiveEvent(LowLevelReceive);
                }
                // WCS and WCC were already opened on the worker above, so only the other
                // transports are opened synchronously here.
                if (m_transport != Protocol.WCS && m_transport != Protocol.WCC)
                {
                    m_ixdalinProtocol.Open(ref port, ref timeOut);
                    if (m_transport == Protocol.USB)
                    {
                        IsUSBPortOpen = ((IxdalinUSB)m_ixdalinProtocol).Connected;
                    }
                }
            }
            catch (Exception ex)
            {
                IsUSBPortOpen = false;
                ReportState("Open exception: " + ex.Message);
            }
        }

        private string portWCS;
        void m_oWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                ReportState("Open exception: " + e.Error.Message);
            isWorkDone = true;
            m_workDone = true;
        }

        void m_oWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. Any exception is delivered in RunWorkerCompleted's
            // e.Error, which the completion handler reports.
            m_ixdalinProtocol.Open(ref portWCS, ref timeOutWCS);
        }

        void Network_BubbleUP(string message)
        {
            ReportState(message);
        }

        private void ReportState(string errorMessage)
        {
            if (m_Debug)
            {
                if (StatusCallback != null)
                    StatusCallback(errorMessage);
            }
        }

        /// <summary>
        /// Closes the currently open connection
        /// </summary>
        public void Close()
        {
            if (m_ixdalinProtocol != null)
            {
                m_ixdalinProtocol.Close();
                m_ixdalinProtocol = null;
            }
        }
        #region Data Transfer Methods

        /// <summary>
        /// Receives the data coming from the panel. This call blocks until data is received on the network connection. 
        /// Use this call when on-demand drive (Receive on demand).
        /// </summary>
        /// <remarks>
        /// Use this call when on-demand drive is needed.
        /// </remarks>
        public int Receive([In, Out] ref object data, [In, Out] ref string ip)
        {
            // Copies the COM-set timeout into the USB reader before each blocking read, so a
            // change to USBReadTimeOut applies on the next Receive.
            if (m_transport == Protocol.USB)
            {
                ((IxdalinUSB)m_ixdalinProtocol).USBReadTimeOutFromCOM = USBReadTimeOut;
            }
            int receivedLen = m_ixdalinProtocol.Receive(ref data, ref ip);
            m_remotePort = m_ixdalinProtocol.RemotePort;
            return receivedLen;
        }
       
        /// <summary>
        /// limitCount and dontRoute are accepted for the COM signature but are not passed to the
        /// protocol. Returns 0 when the send throws.
        /// </summary>
        public int Send(ref object data, ref string ipAddress, ref string port, int limitCount, bool dontRoute)
        {
            PanelIpAddress = ipAddress;
            PanelPort = port;
            int sendLen = 0;
            bool updateIPVersionNeeded = false;
            string ipVersion = "V4";
            string protocol = "UDP";
            try
            {
                if (m_ipAddress == null || m_ipAddress == null || m_ipAddress.Length == 0)
                {
                    updateIPVersionNeeded = true;
                }
                else if (!m_ipAddress.Equals(ipAddress))
                {
                    updateIPVersionNeeded = true;
                }

                // Host names are resolved only when the target changes. m_ipAddress then holds the
                // resolved literal, so later sends to the same name resolve again because the
                // stored literal no longer equals the name.
                if (updateIPVersionNeeded && !string.IsNullOrWhiteSpace(ipAddress))
                {
                    m_ipAddress = EvaluateAddress(ipAddress);
                }
                if (m_transport == Protocol.TCP)
                {
                    protocol = "TCP";
                }
                if (m_IPVersion == Network.IPVersion.IPV6)
                {
                    ipVersion = "V6";
                }
                // CBS always reports V4 in the status text, whatever m_IPVersion holds.
                if (m_transport == Protocol.CBS)
                {
                    protocol = "CBS";
                    ipVersion = "V4";
                }
                if (m_transport == Protocol.USB)
                {
                    protocol = "USB";
                }

                
                ReportState("Going to send (" + protocol + ipVersion + ") to " + ipAddress + ":" + port);
                sendLen = m_ixdalinProtocol.Send(ref data, ref m_ipAddress, ref port, m_IPVersion);
            }
            catch (Exception ex)
            {
                ReportState("Send exception: " + ex.Message);
            }
            return sendLen;
        }

        public int Send(ref object data, ref string ipAddress, ref string port)
        {
            return Send(ref data, ref ipAddress, ref port, 0, true);
        }

        /// <summary>
        /// Returns the input unchanged when it is already an IP literal or when DNS fails.
        /// Otherwise it returns the first resolved address, which may be IPv4 or IPv6.
        /// </summary>
        private string EvaluateAddress(string ipAddress)
        {
            string _ipAddress = ipAddress;
            // do a double check to isolate the exact IP in case there is
            // different forms of IP with multiple places provided.
            if (!DetermineIPVersion(ipAddress))
            {
                try
                {
                    IPHostEntry addrEntry = Dns.GetHostEntry(ipAddress);
                    if (addrEntry != null)
                    {
                        if (addrEntry.AddressList.Length > 0 && addrEntry.AddressList[0] != null)
                        {
                            _ipAddress = addrEntry.AddressList[0].ToString();
                            DetermineIPVersion(_ipAddress);
                        }
                    }
                }
                catch (SocketException)
                {
                    // we might be just using the message to be displayed
                    // no need to log or do anything
                }
            }

            return _ipAddress;
        }

        /// <summary>
        /// Returns false for non-literals and leaves m_IPVersion untouched in that case. Any
        /// address family other than IPv6 is treated as IPv4.
        /// </summary>
        internal bool DetermineIPVersion(string ipAddress)
        {
            IPAddress inAddress;
            bool result = false;
            if (IPAddress.TryParse(ipAddress, out inAddress))
            {
                result = true;
                switch (inAddress.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        m_IPVersion = IPVersion.IPV4;
                        break;
                    case AddressFamily.InterNetworkV6:
                        m_IPVersion = IPVersion.IPV6;
                        break;
                    default:
                        m_IPVersion = IPVersion.IPV4;
                        break;
                }
            }

            return result;
        }

        #endregion

        public bool GetIPAddress(ref string HostName, [In, Out] ref string HostIP)
        {
            bool ret = false;
            string ipAddress = "";
            if (HostName != null && HostName.Length > 0)
            {
                ipAddress = EvaluateAddress(HostName);
                // True only when EvaluateAddress produced an IP literal, so unresolvable names
                // leave HostIP unchanged.
                ret = DetermineIPVersion(ipAddress);
                if (ret)
                {
                    HostIP = ipAddress;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the usb port number for virtual com port. In PC we will have multiple usb ports for multiple panels
        /// </summary>
        /// <returns>Port number</returns>
        public int GetUS1BPortNumber()
        {
            int portNumber = 0;
            GetUSBPortNumber objUSBPort = new GetUSBPortNumber();
            objUSBPort.PanelType = USBPanelType.US1B;
            portNumber = objUSBPort.GetCOMMPort();
            return portNumber;
        }

        /// <summary>
        /// Timeout is given in seconds. For example, 2 becomes 2000 ms. The ping is sent with the
        /// don't-fragment flag and a 64-byte ASCII payload.
        /// </summary>
        public bool PingPanel(string IPAddress, int TTL, int Timeout, ref int RoundTripTime, ref string status)
        {

            Ping pingSender = new Ping() ;
            string panelIP = string.Empty;
            string data = "abcdefghijklmnopqrstuvwabcdefghijklmnopqrstuvwabcdefghijklmnopqr";
            //convert to Milliseconds
            Timeout = Timeout * 1000;//NOSONAR
            status = string.Empty;
            try
            {
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                PingOptions options = new PingOptions(TTL, true);

                if (GetIPAddress(ref IPAddress, ref panelIP))
                {
                    // Send the ping.
                    PingReply reply = pingSender.Send(panelIP, Timeout, buffer, options);

                    // Check the reply.
                    status = reply.Status.ToString();

                    // reply is dereferenced on the line above before this null check. Any
                    // exception, including an unresolvable host, returns false.
                    if (reply != null && reply.Status == IPStatus.Success)
                    {
                        RoundTripTime = Convert.ToInt32(reply.RoundtripTime);
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Closes any open connection and drops the reference.
        /// </summary>
        public void Dispose()
        {
            Close();
            m_ixdalinProtocol = null;           
        }

        // enum defined for different types of communication mechanism which we are going to use
        public enum Protocol
        {
            UDP, 
            TCP,
            CBS,
            USB,
            WCS,
            WCC
        };
        public enum IPVersion
        {
            IPV4, IPV6
        }
        
    }
}
