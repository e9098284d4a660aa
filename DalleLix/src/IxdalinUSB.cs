/*
 * Talks to the panel over a serial port. Open names the port from Port and ignores its own
 * arguments. Incoming data raises OnReceive with no address, and nothing is queued. Receive
 * overrides the base queue and reads straight from the port, using USBReadTimeOutFromCOM in place
 * of the Open timeout.
 */
namespace DalleLix
{
    using System;
    using System.IO.Ports;

    /// <summary>
    /// The panel's USB virtual COM port. Port is the port number (as GetUS1BPortNumber gives it)
    /// or a port name. Receive reads what has come, waiting up to USBReadTimeOutFromCOM.
    /// </summary>
    internal class IxdalinUSB : IxdalinTransport
    {
        private SerialPort m_serialPort;

        public string Port { get; set; }

        public int USBReadTimeOutFromCOM { get; set; }

        public bool Connected
        {
            get { return m_serialPort != null && m_serialPort.IsOpen; }
        }

        public override void Open(ref string port, ref int timeOut)
        {
            int number;
            // "3" becomes "COM3"; any value that does not parse as a number is used as the port
            // name unchanged.
            m_serialPort = new SerialPort(Int32.TryParse(Port, out number) ? "COM" + number : Port);
            // The handler only signals that data arrived, so the bytes stay in the port for
            // Receive. Serial has no address, so it passes null.
            m_serialPort.DataReceived += delegate { RaiseOnReceive(null); };
            m_serialPort.Open();
        }

        public override void Close()
        {
            if (m_serialPort != null)
                m_serialPort.Close();
        }

        public override int Send(ref object data, ref string ip, ref string port, Network.IPVersion ipVersion)
        {
            byte[] packet = (byte[])data;
            m_serialPort.Write(packet, 0, packet.Length);
            return packet.Length;
        }

        public override int Receive(ref object data, ref string ip)
        {
            m_serialPort.ReadTimeout = USBReadTimeOutFromCOM;
            // The array is sized to the port's read buffer. Read returns what is already there, so
            // 12 waiting bytes leave the array resized to 12.
            byte[] packet = new byte[m_serialPort.ReadBufferSize];
            int count;
            try
            {
                count = m_serialPort.Read(packet, 0, packet.Length);
            }
            catch (TimeoutException)
            {
                // On a timeout, data and ip are left unchanged.
                return 0;
            }
            Array.Resize(ref packet, count);
            data = packet;
            return count;
        }
    }
}
