/*
 * Declares the COM contracts of Network: DataEvents is the dispatch event source COM clients sink,
 * and IIxdalinConnect is the interface Network implements to open a transport, send, receive,
 * resolve hosts and ping.
 */
using System.Runtime.InteropServices;

namespace DalleLix
{
    [Guid("8F9B32CA-1B7E-4573-BCAE-64FC519F7C11")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DataEvents
    {
        /// <summary>
        /// Network raises this after each receive, once the sender IP is stored; fetch the data
        /// with Receive.
        /// </summary>
        void OnReceive();
        void OnUSBStateChange();
    }

    [Guid("06E4198B-73EC-4C98-9D0C-52F84EE8D05B")]
    public interface IIxdalinConnect
    {
        int LocalPort { get; }
        int RemotePort { get; }
        string LocalIP { get; }
        Network.Protocol Transport { get; set; }
        /// <summary>
        /// USB port open boolean flag
        /// </summary>
        bool IsUSBPortOpen { get; set; }
        /// <summary>
        /// USB read time out
        /// </summary>
        int USBReadTimeOut { get; set; }


        /// <summary>
        /// The port and timeout default to an empty string and 3000; for UDP and USB a numeric port
        /// also becomes LocalPort.
        /// </summary>
        void Open([Optional, DefaultParameterValue("")] ref string port, [Optional, DefaultParameterValue(3000)] ref int timeOut);
        void Close();
        void InitializeUSBStateChange(ref string usbName);
        /// <summary>
        /// For the WCS transport, password is converted to the cell port number and userName is
        /// stored as the proxy domain.
        /// </summary>
        void SetWebSocketCredentials(string url, string userName, string password,
                                     string proxyUrl, int proxyPort,
                                     string proxyUser, string proxyPassword,
                                     bool useProxy, bool useProxDefaultCredentials);

        int Send(ref object data, ref string ip, ref string port, int limit = 0, bool dontRoute = true);
        int Receive([In, Out] ref object data, [In, Out] ref string ip);
        int GetUS1BPortNumber();
        bool GetIPAddress(ref string HostName, [In, Out] ref string HostIP);
        /// <summary>
        /// Timeout is in seconds; returns true and sets RoundTripTime only on a successful reply.
        /// </summary>
        bool PingPanel(string IPAddress, int TTL, int Timeout, ref int RoundTripTime, ref string status);

    }
}
