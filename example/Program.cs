// The Unity player's part: starts the client as a player would, from the Start scene to Home.
//   dotnet run --project example [-- --port 8380] [--server]
// --port points the client at another port than its settings file's; --server starts the stand-in
// game server (stubs/GameServer) in this process on that port, with the client's shipped bundle.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Array.IndexOf(args, "--port") is int i && i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : 0;
            GameServer.Server server = null;
            Engine.Reset("Start", Engine.PersistentDataPath);
            if (Array.IndexOf(args, "--server") >= 0)
            {
                server = new GameServer.Server(Path.Combine(AppContext.BaseDirectory, "StaticData", "CoreData.bundle"));
                server.Start(port);
                port = server.Port;
            }

            if (port > 0)
            {
                StartScene.PointAt(port);
            }

            StartScene.Build();
            bool home = StartScene.Boot();
            Console.WriteLine(home ? "Example: the Home scene is loaded" : "Example: the boot stopped: " + (StartScene.Error() ?? "timed out"));
            Engine.Reset();
            server?.Stop();
            return home ? 0 : 1;
        }
    }
}
