namespace DalleLix
{
    using System;
    using System.Collections.Concurrent;

    /// <summary>
    /// What every transport shares: the events Network attaches, the packets a reader has taken in
    /// and Receive hands out, and the timeout Open was given.
    /// </summary>
    internal abstract class IxdalinTransport : IConnectProtocol
    {
        /// <summary>
        /// Raised with the sender's address after a packet came in
        /// </summary>
        public delegate void ReceiveEvent(string ip);
        /// <summary>
        /// Carries a status message up to Network's StatusCallback
        /// </summary>
        public delegate void BubbleUpEvent(string message);
        public event ReceiveEvent OnReceive;
        public event BubbleUpEvent BubbleUP;

        /// <summary>
        /// Milliseconds to wait for a connection or an answer, as given to Open
        /// </summary>
        protected int m_timeOut = 3000;
        protected int m_remotePort;
        private readonly BlockingCollection<Tuple<byte[], string, int>> m_received = new BlockingCollection<Tuple<byte[], string, int>>();

        public int RemotePort
        {
            get { return m_remotePort; }
        }

        public abstract void Open(ref string port, ref int timeOut);

        public abstract void Close();

        public abstract int Send(ref object data, ref string ip, ref string port, Network.IPVersion ipVersion);

        /// <summary>
        /// Hands out the oldest packet not yet read, waiting up to the timeout for one. Returns 0
        /// when none came.
        /// </summary>
        public virtual int Receive(ref object data, ref string ip)
        {
            Tuple<byte[], string, int> packet;
            if (!m_received.TryTake(out packet, m_timeOut))
            {
                return 0;
            }
            data = packet.Item1;
            ip = packet.Item2;
            m_remotePort = packet.Item3;
            return packet.Item1.Length;
        }

        /// <summary>
        /// Keeps a copy of the packet for Receive and tells Network that it came
        /// </summary>
        protected void Received(byte[] buffer, int count, string ip, int port)
        {
            byte[] packet = new byte[count];
            Array.Copy(buffer, packet, count);
            m_received.Add(Tuple.Create(packet, ip, port));
            RaiseOnReceive(ip);
        }

        protected void RaiseOnReceive(string ip)
        {
            if (OnReceive != null)
                OnReceive(ip);
        }

        protected void BubbleUp(string message)
        {
            if (BubbleUP != null)
                BubbleUP(message);
        }
    }
}
