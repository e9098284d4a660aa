// Example: uses DalleLix.Network as a COM client does, through its IIxdalinConnect interface:
// picks the transport, opens, sends one packet to the panel, prints the answer and closes.
// Run: mono DalleLix/example/bin/Debug/DalleLixExample.exe UDP|TCP|TLS|CBS|WCS|WCC [host] [port] [text]
using System;
using System.Text;
using DalleLix;

static class Example
{
    static void Main(string[] args)
    {
        string kind = args.Length > 0 ? args[0].ToUpper() : "UDP";
        string host = args.Length > 1 ? args[1] : "127.0.0.1";
        string port = args.Length > 2 ? args[2] : "7700";
        object data = Encoding.ASCII.GetBytes(args.Length > 3 ? args[3] : "PING");

        IIxdalinConnect network = (IIxdalinConnect)Activator.CreateInstance(Type.GetType("DalleLix.Network, DalleLix"));
        // Status messages and UseSSL are not on the COM interface; a .NET client reaches them on Network.
        ((Network)network).StatusCallback += message => Console.WriteLine("status: " + message);
        network.Transport = kind == "TLS" ? Network.Protocol.TCP : (Network.Protocol)Enum.Parse(typeof(Network.Protocol), kind);
        ((Network)network).UseSSL = kind == "TLS";
        if (kind == "WCS")
            network.SetWebSocketCredentials("ws://" + host + "/", "", port, "", 0, "", "", false, false);
        else
            network.SetWebSocketCredentials("ws://" + host + ":" + port + "/", "user", "password", "", 0, "", "", false, false);

        string localPort = "";
        int timeOut = 3000;
        network.Open(ref localPort, ref timeOut);
        int sent = network.Send(ref data, ref host, ref port);
        object answer = null;
        string from = "";
        int received = network.Receive(ref answer, ref from);
        Console.WriteLine("sent " + sent + " bytes, answer " + received + " bytes"
            + (received > 0 ? " from " + from + ": " + Encoding.ASCII.GetString((byte[])answer) : ""));
        network.Close();
    }
}
