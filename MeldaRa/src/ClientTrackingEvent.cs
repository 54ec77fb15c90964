/*
 * Protobuf payload for a client analytics event: event type, platform, scene, client version, a
 * message and a screen transition. ToGameEvent wraps it in a game event marked as an analytics
 * event from the client, with this instance itself as the payload.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable, ProtoContract]
    public class ClientTrackingEvent {
        [ProtoMember(1)] public ClientTrackingEventType ClientTrackingEventType;
        [ProtoMember(2)] public string Platform;
        [ProtoMember(3)] public string Scene;
        [ProtoMember(4)] public string ClientVersion;
        [ProtoMember(5)] public string Message;
        [ProtoMember(6)] public string FromScreen;
        [ProtoMember(7)] public string ToScreen;

        public ClientTrackingEvent() {
        	
        }

        /// <summary>
        /// Message, FromScreen and ToScreen are left null here and must be set separately when they
        /// are needed.
        /// </summary>
        public ClientTrackingEvent(ClientTrackingEventType clientTrackingEventType, string platform, string scene, string clientVersion) {
            ClientTrackingEventType = clientTrackingEventType;
            Platform = platform;
            Scene = scene;
            ClientVersion = clientVersion;
        }

        public GameEvent ToGameEvent() {
	        return new GameEvent(EventType.Analytics, EventSource.Client, this);
        }
    }
}
