using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using Example;
using MeldaRa;
using UnityEngine;
using Xunit;

// The engine stand-in and the client's singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalnoVex.Tests
{
    /// <summary>
    /// The client booted as a player starts it, against an in-process stand-in server on a free
    /// loopback port serving the client's shipped bundle: the Start scene of example/, play, start,
    /// frames through GameLoader (login, static data, player data) to the Home scene, as a
    /// returning player who has seen the prologue.
    /// </summary>
    public sealed class ClientHarness : IDisposable
    {
        private readonly List<RawPlayer> RawPlayers = new List<RawPlayer>();

        private ClientHarness()
        {
            Engine.Reset();
            Application.logMessageReceived += (message, stackTrace, type) =>
            {
                if (type == LogType.Error || type == LogType.Exception)
                {
                    Log.Add(message);
                }
            };
            Server = new GameServer.Server(Path.Combine(AppContext.BaseDirectory, "StaticData", "CoreData.bundle"));
            Server.Start(0);
            StartScene.PointAt(Server.Port);
            // A new process's default context: the last one's Client went with the engine's reset.
            ClientContext.Create("default");
        }

        public GameServer.Server Server { get; }

        public ClientContext Context => ClientContext.Default();

        /// <summary>
        /// The errors and exceptions the engine logged since the boot began.
        /// </summary>
        public List<string> Log { get; } = new List<string>();

        /// <summary>
        /// Boots to the Home scene; throws with the error shown (or the log) when it does not get there.
        /// </summary>
        public static ClientHarness Boot()
        {
            ClientHarness harness = Build();
            if (!StartScene.Boot())
            {
                string reason = StartScene.Error() ?? "timed out: " + string.Join("; ", harness.Log);
                harness.Dispose();
                throw new InvalidOperationException("The boot did not reach Home: " + reason);
            }

            return harness;
        }

        /// <summary>
        /// The server, the settings and the Start scene, not booted yet.
        /// </summary>
        internal static ClientHarness Build()
        {
            var harness = new ClientHarness();
            StartScene.Build();
            return harness;
        }

        public bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f)
        {
            return Engine.RunUntil(condition, timeoutSeconds);
        }

        /// <summary>
        /// Another player, new and logged in, on a websocket of its own.
        /// </summary>
        public RawPlayer AddRawPlayer()
        {
            var player = new RawPlayer(Server.Port);
            RawPlayers.Add(player);
            return player;
        }

        public void Dispose()
        {
            Engine.Reset();
            RawPlayers.ForEach(p => p.Socket.Abort());
            Server.Stop();
        }
    }

    /// <summary>
    /// A player on a raw websocket: one BmMessage a binary message, as the client speaks. It logs
    /// in as the client does on a first start: a new install (GameInstallRequest AddNew), its
    /// authentication, then the install as the server holds it (StartRequest).
    /// </summary>
    public sealed class RawPlayer
    {
        private static readonly GameDataSerializer Serializer = new GameDataSerializer();

        internal readonly ClientWebSocket Socket = new ClientWebSocket();

        internal RawPlayer(int port)
        {
            Socket.ConnectAsync(new Uri($"ws://127.0.0.1:{port}"), CancellationToken.None).GetAwaiter().GetResult();
            Send(new GameInstallRequest { GameInstallCommand = GameInstallCommand.AddNew, GameInstall = new GameInstall() });
            string id = Receive(BmMessageType.GameInstallResponse).GameInstallResponse.GameInstall.Id;
            Send(new AuthenticationRequest { AuthenticationType = AuthenticationType.InstallId, InstallId = id });
            Receive(BmMessageType.AuthenticationResponse);
            Send(new GameInstallRequest { GameInstallCommand = GameInstallCommand.StartRequest, GameInstall = new GameInstall { Id = id } });
            Install = Receive(BmMessageType.GameInstallResponse).GameInstallResponse.GameInstall;
        }

        public GameInstall Install { get; }

        public void Send(object message)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, BmMessage.ToBmMessage(message));
            Socket.SendAsync(stream.ToArray(), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The next message of that type the server sends this player (those of other types before
        /// it are passed over); throws when none comes within the timeout.
        /// </summary>
        public BmMessage Receive(BmMessageType type, float timeoutSeconds = 10f)
        {
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds));
            var buffer = new byte[16384];
            while (true)
            {
                var received = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = Socket.ReceiveAsync(buffer, timeout.Token).GetAwaiter().GetResult();
                    received.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);

                received.Position = 0;
                var message = (BmMessage)Serializer.Deserialize(received, null, typeof(BmMessage));
                if (message.BmMessageType == type)
                {
                    return message;
                }
            }
        }
    }
}
