/*
 * Keeps one WebSocket connection to the battle server, turns outgoing objects into BmMessage bytes
 * and decodes incoming binary frames back into BmMessages. The socket callback only queues
 * received messages. Subscribers get them later, when RouteIncoming drains the queue, either every
 * frame in Update or on a fixed timer when a message delay is configured. Each message type has at
 * most one handler, set through Subscribe. Sends are dropped while no open socket exists, so
 * Connect must come first. The close callback detaches the handlers and clears the socket, so a
 * later Connect starts fresh.
 */
namespace GalnoVex
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using BestHTTP.WebSocket;
    using MeldaRa;
    using UnityEngine;

    /// <summary>
    /// Description of a client that connects to the battle server.
    /// </summary>
    public class Client : MonoBehaviour
    {
        /// <summary>
        /// Null until Connect and again after the close callback; HasConnection and SendToServer
        /// rely on that.
        /// </summary>
        private WebSocket WebSocket;

        /// <summary>
        /// One handler per message type; a later Subscribe for the same type replaces the earlier
        /// one.
        /// </summary>
        private Dictionary<BmMessageType, Action<BmMessage>> Subscriptions =
            new Dictionary<BmMessageType, Action<BmMessage>>();

        public delegate void OnConnectionClosedEvent();

        public OnConnectionClosedEvent OnConnectionClosed = () => { };

        public delegate void OnConnectedEvent();

        public OnConnectedEvent OnConnected = () => { };

        public delegate void OnConnectionErrorEvent(string message);

        public OnConnectionErrorEvent OnConnectionError = (a) => { };

        /// <summary>
        /// Filled by OnMessageReceived and emptied in arrival order by RouteIncoming.
        /// </summary>
        private Queue<BmMessage> Incoming = new Queue<BmMessage>();

        /// <summary>
        /// Set once in Start; switches both receiving and sending to the delayed paths.
        /// </summary>
        private bool UseMessageDelay = false;

        public static byte[] Serialize(BmMessage bmMessage)
        {
            var bmMessageStream = new MemoryStream();
            GameDataSerializer.Serialize(bmMessageStream, bmMessage);
            return bmMessageStream.ToArray();
        }

        /// <summary>
        /// Throws for a message whose type is None, so such a frame never reaches the Incoming
        /// queue.
        /// </summary>
        public static BmMessage Deserialize(Stream stream)
        {
            var bmMessage = (BmMessage)GameDataSerializer.Deserialize(stream, null, typeof(BmMessage));
            if (bmMessage.BmMessageType == BmMessageType.None)
            {
                throw new ApplicationException("Invalid Message type None");
            }

            return bmMessage;
        }

        private static global::GameDataSerializer GameDataSerializer = new global::GameDataSerializer();

        void Awake()
        {
            // Keeps the connection across scene loads; the socket is closed only when this object
            // is destroyed.
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            // Only delays strictly between 0.01 and 2 seconds enable timed mode. For example, 0.5
            // drains the queue every 0.5 seconds, starting 0.5 seconds after Start. A delay of 0
            // or 2 leaves draining to Update on every frame.
            if (GameLoader.Instance.MessageDelay > 0.01f && GameLoader.Instance.MessageDelay < 2f)
            {
                UseMessageDelay = true;
                InvokeRepeating("RouteIncoming", GameLoader.Instance.MessageDelay, GameLoader.Instance.MessageDelay);
            }
        }

        void Update()
        {
            if (!UseMessageDelay)
            {
                RouteIncoming();
            }
        }

        public void SendGameMessage(object message)
        {
            if (UseMessageDelay)
            {
                // Each send waits MessageDelay seconds in its own coroutine before going out,
                // matching the delay applied to incoming messages.
                StartCoroutine(SendGameMessageRoutine(message));
            }
            else
            {
                SendToServer(message);
            }
        }

        public void LogErrorEvent(string message, string stackTrace = null)
        {
            // setup debug
            var debugInfo = new PlayerDebugInfo();
            debugInfo.InternetConnectionType = Application.internetReachability.ToString();
            debugInfo.Platform = Application.platform.ToString();
            debugInfo.IsMobile = Application.isMobilePlatform;

            var gameEvent = GameEvent.CreateErrorEvent(message, stackTrace, EventSource.Client, debugInfo);

            SendGameMessage(gameEvent);
        }

        public void Subscribe(BmMessageType messageType, Action<BmMessage> action)
        {
            this.Subscriptions[messageType] = action;
        }

        public void Connect()
        {
            UnityEngine.Debug.Log("Connecting to " + ClusterInfoService.Instance.GetWebsocketUrl());
            // The handlers are attached before Open so every callback from this socket reaches
            // them.
            this.WebSocket = new WebSocket(new Uri(ClusterInfoService.Instance.GetWebsocketUrl()));
            this.WebSocket.OnOpen += this.OnOpen;
            this.WebSocket.OnBinary += this.OnMessageReceived;
            this.WebSocket.OnClosed += this.OnClosed;
            this.WebSocket.OnErrorDesc += this.OnError;
            this.WebSocket.Open();
        }

        public void Disconnect()
        {
            if (WebSocket != null)
            {
                UnityEngine.Debug.Log("Requesting socket close");
                WebSocket.Close();
            }
        }

        public bool HasConnection()
        {
            return WebSocket != null && WebSocket.IsOpen;
        }

        IEnumerator SendGameMessageRoutine(object message)
        {
            yield return new WaitForSeconds(GameLoader.Instance.MessageDelay);
            SendToServer(message);
        }

        private void SendToServer(object message)
        {
            // A message sent while disconnected is discarded, with no error and no retry.
            if (!HasConnection())
            {
                return;
            }

            var bmMessage = BmMessage.ToBmMessage(message);
            var bytes = Serialize(bmMessage);
            WebSocket.Send(bytes);
        }

        private void RouteIncoming()
        {
            // Drains everything queued so far in one call, so handlers run in the order the frames
            // arrived.
            while (Incoming.Count > 0)
            {
                var bmMessage = Incoming.Dequeue();
                DispatchMessage(bmMessage);
            }
        }

        private void DispatchMessage(BmMessage bmMessage)
        {
            double serverTime = bmMessage.ServerTime;
            // Only a positive ServerTime resets the game timer; zero or negative values leave it
            // unchanged.
            if (bmMessage.ServerTime > 0)
            {
                ClientContext.Default().GameTimer.Reset(serverTime);
            }

            // A message with no subscribed handler is dropped silently.
            if (Subscriptions.ContainsKey(bmMessage.BmMessageType))
            {
                Subscriptions[bmMessage.BmMessageType](bmMessage);
            }
        }

        private void OnMessageReceived(WebSocket ws, byte[] message)
        {
            var memoryStream = new MemoryStream(message);
            var bmMessage = Deserialize(memoryStream);
            Incoming.Enqueue(bmMessage);
        }

        void OnDestroy()
        {
            Disconnect();
        }

        void OnOpen(WebSocket ws)
        {
            Debug.Log(string.Format("-WebSocket Open!\n"));
            AnalyticsClient.Track(ClientTrackingEventType.ConnectEvent);
            this.OnConnected();
        }

        void OnClosed(WebSocket ws, UInt16 code, string message)
        {
            Debug.Log(string.Format("-WebSocket closed! Code: {0} Message: {1}\n", code, message));
            // Detaching the handlers and clearing the field lets a later Connect build a new
            // socket without the old socket's callbacks still attached.
            if (WebSocket != null)
            {
                WebSocket.OnOpen -= this.OnOpen;
                WebSocket.OnBinary -= this.OnMessageReceived;
                WebSocket.OnClosed -= this.OnClosed;
                WebSocket.OnErrorDesc -= this.OnError;
            }

            WebSocket = null;
            this.OnConnectionClosed();
        }

        void OnError(WebSocket ws, string message)
        {
            if (ws.InternalRequest.Response != null)
            {
                var msg = string.Format("Status Code from Server: {0} and Message: {1}",
                    ws.InternalRequest.Response.StatusCode,
                    ws.InternalRequest.Response.Message);
                Debug.Log(msg);
            }

            Debug.Log("OnError: " + message + " IsOpen:" + this.WebSocket.IsOpen);
            // An error on a socket that is no longer open is reported both as a close and as an
            // error, with the close event raised first.
            if (!WebSocket.IsOpen)
            {
                this.OnConnectionClosed();
            }

            if (this.OnConnectionError != null)
            {
                this.OnConnectionError(message);
            }
        }
    }
}
