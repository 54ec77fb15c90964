// Stands in for the game's server and CDN: one loopback port serves the cluster info, the
// static-data bundle and news files over HTTP, and the BmMessage websocket the client talks to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MeldaRa;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    /// <summary>
    /// Marks a Server method, void (Session, BmMessage), as the handler of one request type; the
    /// server builds its handler table from these, so each area's file (Server.Accounts.cs,
    /// Server.PlayerData.cs, ...) adds its handlers without touching the others. One handler a
    /// type: a second one throws when the server is made.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class HandlesAttribute : Attribute
    {
        public HandlesAttribute(BmMessageType type)
        {
            Type = type;
        }

        public BmMessageType Type { get; }

        /// <summary>
        /// False only for the requests that log in; any other request from a connection with no
        /// logged-in install is ignored.
        /// </summary>
        public bool NeedsLogin { get; set; } = true;
    }

    /// <summary>
    /// The server: HTTP and websocket on 127.0.0.1, and the handlers of the requests, split by area
    /// over the Server.*.cs files. Every request is handled under a lock on State, one at a time.
    /// </summary>
    public partial class Server
    {
        /// <summary>
        /// The static-data bundle shipped with the client, relative to the working directory (the
        /// repository root).
        /// </summary>
        public const string DefaultDataFile = "GalnoVex/StaticData/CoreData.bundle";

        private static readonly GameDataSerializer Serializer = new GameDataSerializer();

        private readonly Dictionary<BmMessageType, (HandlesAttribute Handles, Action<Session, BmMessage> Handle)> Handlers =
            new Dictionary<BmMessageType, (HandlesAttribute, Action<Session, BmMessage>)>();

        private readonly List<Session> Sessions = new List<Session>();

        private readonly string DataFile;

        private WebApplication App;

        /// <summary>
        /// dataFile is the static-data bundle the CDN serves and the players start from; news and
        /// other storage files are served from the "storage" folder beside it. A missing file
        /// answers 404 and leaves new players without cards and quests.
        /// </summary>
        public Server(string dataFile)
        {
            DataFile = dataFile ?? string.Empty;
            State = new ServerState(StaticBundle.Load(DataFile));
            foreach (MethodInfo method in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                var handles = method.GetCustomAttribute<HandlesAttribute>();
                if (handles != null)
                {
                    Handlers.Add(handles.Type, (handles, method.CreateDelegate<Action<Session, BmMessage>>(this)));
                }
            }
        }

        public ServerState State { get; }

        /// <summary>
        /// The port listened on, known once Start has run (Start(0) picks a free one).
        /// </summary>
        public int Port { get; private set; }

        public void Start(int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            App = builder.Build();
            App.UseWebSockets();
            App.Run(HandleHttp);
            App.StartAsync().GetAwaiter().GetResult();
            Port = new Uri(App.Urls.First()).Port;
        }

        /// <summary>
        /// Blocks until the process is asked to end (Ctrl+C or SIGTERM).
        /// </summary>
        public void WaitForShutdown()
        {
            App.WaitForShutdown();
        }

        public void Stop()
        {
            lock (State)
            {
                Sessions.ForEach(s => s.Socket.Abort());
            }

            App.StopAsync().GetAwaiter().GetResult();
            App.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        private async Task HandleHttp(HttpContext context)
        {
            string path = context.Request.Path.Value ?? string.Empty;
            if (context.WebSockets.IsWebSocketRequest)
            {
                await RunSession(await context.WebSockets.AcceptWebSocketAsync());
            }
            else if (path.StartsWith("/info/"))
            {
                // One player node: this server, at the address the request came to.
                var clusterInfo = new ClusterInfo();
                clusterInfo.Nodes.Add(new NodeInfo(context.Connection.LocalIpAddress.ToString(), 0, NodeStatus.Up) { IsPlayerNode = true });
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(UnityEngine.JsonUtility.ToJson(clusterInfo));
            }
            else if (path.StartsWith("/cdn/") && path.EndsWith(".bundle"))
            {
                await SendFile(context, DataFile);
            }
            else if (path.StartsWith("/storage/"))
            {
                await SendFile(context, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(DataFile)), "storage", Path.GetFileName(path)));
            }
            else
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
            }
        }

        private static async Task SendFile(HttpContext context, string file)
        {
            if (!File.Exists(file))
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }

            await context.Response.SendFileAsync(file);
        }

        private async Task RunSession(WebSocket socket)
        {
            var session = new Session(socket);
            lock (State)
            {
                Sessions.Add(session);
            }

            try
            {
                var buffer = new byte[16384];
                var message = new MemoryStream();
                while (socket.State == WebSocketState.Open)
                {
                    var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                        break;
                    }

                    message.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        Receive(session, message.ToArray());
                        message.SetLength(0);
                    }
                }
            }
            catch (Exception)
            {
                // The client went away without a close, or the server stopped.
            }
            finally
            {
                lock (State)
                {
                    Sessions.Remove(session);
                    if (session.Player != null)
                    {
                        session.Player.Install.OnlineStatus = OnlineStatus.Offline;
                    }
                }
            }
        }

        /// <summary>
        /// One websocket message is one BmMessage; it goes to the handler of its type, whose
        /// replies are sent before the next request is read.
        /// </summary>
        private void Receive(Session session, byte[] bytes)
        {
            BmMessage request;
            try
            {
                request = (BmMessage)Serializer.Deserialize(new MemoryStream(bytes), null, typeof(BmMessage));
            }
            catch (Exception e)
            {
                Log("Unreadable message: " + e.Message);
                return;
            }

            lock (State)
            {
                if (!Handlers.TryGetValue(request.BmMessageType, out var handler))
                {
                    Log("No handler for " + request.BmMessageType + ": ignored");
                }
                else if (handler.Handles.NeedsLogin && session.Player == null)
                {
                    Log(request.BmMessageType + " before login: ignored");
                }
                else
                {
                    try
                    {
                        handler.Handle(session, request);
                    }
                    catch (Exception e)
                    {
                        Log(request.BmMessageType + " failed: " + e);
                    }
                }
            }
        }

        /// <summary>
        /// For a request kind an area does not handle (yet): logged, no reply.
        /// </summary>
        private static void Ignored(BmMessage request, object kind)
        {
            Log(request.BmMessageType + " " + kind + ": not handled, ignored");
        }

        internal static void Log(string message)
        {
            Console.WriteLine("[GameServer] " + message);
        }

        /// <summary>
        /// One websocket connection and the install logged in on it.
        /// </summary>
        public class Session
        {
            internal Session(WebSocket socket)
            {
                Socket = socket;
            }

            internal WebSocket Socket { get; }

            /// <summary>
            /// Null until the connection logs in.
            /// </summary>
            public Player Player { get; set; }

            /// <summary>
            /// Sends the message in a BmMessage stamped with the server time, in seconds since
            /// the Unix epoch (the client's GameTimer runs on from it).
            /// </summary>
            public void Send(object message)
            {
                var bmMessage = BmMessage.ToBmMessage(message);
                bmMessage.ServerTime = MeldaRa.TimeProvider.Current.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
                var stream = new MemoryStream();
                Serializer.Serialize(stream, bmMessage);
                Socket.SendAsync(new ArraySegment<byte>(stream.ToArray()), WebSocketMessageType.Binary, true, CancellationToken.None)
                    .GetAwaiter().GetResult();
            }
        }
    }
}
