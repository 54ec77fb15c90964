// Stands in for the game's server and CDN: its command line,
//   dotnet run --project stubs/GameServer -- [--port 8380] [--data <static-data bundle file>]
using System;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The port of the client's shipped settings (Resources/ClientSettings.json).
            int port = 8380;
            string data = Server.DefaultDataFile;
            for (int i = 0; i < args.Length; i += 2)
            {
                if (i + 1 < args.Length && args[i] == "--port" && int.TryParse(args[i + 1], out port))
                {
                    continue;
                }

                if (i + 1 < args.Length && args[i] == "--data")
                {
                    data = args[i + 1];
                    continue;
                }

                Console.Error.WriteLine("usage: GameServer [--port <port>] [--data <static-data bundle file>]");
                return 2;
            }

            var server = new Server(data);
            server.Start(port);
            Console.WriteLine($"GameServer listening on http://127.0.0.1:{server.Port} (static data: {data})");
            server.WaitForShutdown();
            server.Stop();
            return 0;
        }
    }
}
