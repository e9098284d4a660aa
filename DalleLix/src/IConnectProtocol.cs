/*
 * The shared contract each transport class implements, so Network opens, sends, receives and
 * closes through one reference.
 */
namespace DalleLix
{
    public interface IConnectProtocol
    {
        void Open(ref string port, ref int timeOut);

        void Close();

        int RemotePort { get; }

        int Send(ref object data, ref string ip, ref string port, Network.IPVersion ipVersion);

        int Receive(ref object data, ref string ip);
    }
}
