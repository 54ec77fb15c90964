// Stand-in for BestHTTP's WebSocket (BestHTTP.WebSocket): hands on to System.Net.WebSockets.ClientWebSocket and raises its events on the engine's frame thread.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }

        public string Message { get; internal set; }
    }

    /// <summary>The upgrade request; ClientWebSocket does not report the status of a refused upgrade, so Response stays null.</summary>
    public class HTTPRequest
    {
        public HTTPResponse Response { get; internal set; }
    }
}

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);

    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);

    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);

    public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);

    /// <summary>
    /// Open connects in the background; OnOpen, OnBinary (one call per whole binary message),
    /// OnClosed (after the close handshake) and OnErrorDesc (connection or transfer failure; no
    /// OnClosed follows) run at the start of a frame, through Engine.Post. IsOpen changes only there
    /// too, so it never changes in the middle of a frame.
    /// </summary>
    public class WebSocket
    {
        readonly Uri uri;
        readonly ClientWebSocket socket = new ClientWebSocket();
        readonly int generation = Engine.Generation;
        readonly object sendLock = new object();
        Task sending = Task.CompletedTask;

        public OnWebSocketOpenDelegate OnOpen;
        public OnWebSocketBinaryDelegate OnBinary;
        public OnWebSocketClosedDelegate OnClosed;
        public OnWebSocketErrorDescriptionDelegate OnErrorDesc;

        public WebSocket(Uri uri)
        {
            this.uri = uri;
        }

        public bool IsOpen { get; private set; }

        public HTTPRequest InternalRequest { get; } = new HTTPRequest();

        public void Open()
        {
            Task.Run(async () =>
            {
                try
                {
                    await socket.ConnectAsync(uri, CancellationToken.None);
                }
                catch (Exception e)
                {
                    Fail(e);
                    return;
                }

                Engine.Post(() =>
                {
                    IsOpen = true;
                    OnOpen?.Invoke(this);
                }, generation);
                await Receive();
            });
        }

        async Task Receive()
        {
            var buffer = new byte[16 * 1024];
            var message = new MemoryStream();
            try
            {
                while (true)
                {
                    WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        if (socket.State == WebSocketState.CloseReceived)
                        {
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                        }

                        ushort code = (ushort)(result.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                        string reason = result.CloseStatusDescription ?? string.Empty;
                        Engine.Post(() =>
                        {
                            IsOpen = false;
                            OnClosed?.Invoke(this, code, reason);
                        }, generation);
                        return;
                    }

                    message.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        byte[] data = message.ToArray();
                        message.SetLength(0);
                        if (result.MessageType == WebSocketMessageType.Binary)
                        {
                            Engine.Post(() => OnBinary?.Invoke(this, data), generation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }

        void Fail(Exception e)
        {
            string reason = (e.InnerException ?? e).Message;
            Engine.Post(() =>
            {
                IsOpen = false;
                OnErrorDesc?.Invoke(this, reason);
            }, generation);
        }

        /// <summary>Sends one binary message; messages go out in the order they were given.</summary>
        public void Send(byte[] buffer)
        {
            lock (sendLock)
            {
                sending = sending.ContinueWith(_ => socket.SendAsync(new ArraySegment<byte>(buffer), WebSocketMessageType.Binary, true, CancellationToken.None)).Unwrap();
            }
        }

        /// <summary>Starts the close handshake; OnClosed follows when the server answers it, or on the next frame on a socket no longer open.</summary>
        public void Close()
        {
            if (!IsOpen)
            {
                socket.Abort();
                Engine.Post(() => OnClosed?.Invoke(this, (ushort)WebSocketCloseStatus.NormalClosure, string.Empty), generation);
                return;
            }

            lock (sendLock)
            {
                sending = sending.ContinueWith(_ => socket.State == WebSocketState.Open
                    ? socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None)
                    : Task.CompletedTask).Unwrap();
            }
        }
    }
}
