// Stand-in for the online services the program calls (the cloud REST service of part 010; part 011 adds
// its own): one small HTTP server on 127.0.0.1 that answers from the data it keeps. It is
// not the real service: it serves only the endpoints the program's code calls.
//   mono OnlineServices.exe --port 8090 [--user U --password P] [--token T] [--licences N] [--data FILE] [--app-id A --site-key K]
using System;
using System.Collections.Generic;
using System.Threading;

namespace OnlineServices
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Dictionary<string, string> options = ParseOptions(args);
            int port;
            if (!options.ContainsKey("port") || !int.TryParse(options["port"], out port))
            {
                Console.Error.WriteLine("usage: OnlineServices --port N [--user U --password P] [--token T] [--licences N] [--data FILE] [--app-id A --site-key K]");
                return 2;
            }
            OnlineServer server = Start(port, options);
            Console.WriteLine("OnlineServices listening on " + server.BaseUrl);
            new ManualResetEvent(false).WaitOne();
            return 0;
        }

        /// <summary>Starts the server on 127.0.0.1:port with every service's routes.</summary>
        public static OnlineServer Start(int port, Dictionary<string, string> options)
        {
            OnlineServer server = new OnlineServer(port);
            new RalsaRaService(options).Register(server);
            new CloudService(options).Register(server);
            server.Start();
            return server;
        }

        /// <summary>Reads "--name value" pairs.</summary>
        public static Dictionary<string, string> ParseOptions(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i].TrimStart('-')] = args[i + 1];
            }
            return options;
        }
    }
}
