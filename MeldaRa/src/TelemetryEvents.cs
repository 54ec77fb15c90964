/*
 * Protobuf and binary-serializable telemetry payloads. GameEvent carries an event type, a source
 * and one payload field, which the factory methods fill for error, info and analytics events. The
 * timestamp is set separately by SetTimestamp and is not a protobuf member.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class ErrorEvent
    {
        [ProtoMember(1)]
        public string Message;

        [ProtoMember(2)]
        public string StackTrace;
    }

    [Serializable]
    [ProtoContract]
    public class GameEvent
    {
        /// <summary>
        /// Has no ProtoMember, so protobuf serialization leaves it out.
        /// </summary>
        public string timestamp;

        [ProtoMember(1)]
        public EventType EventType;

        [ProtoMember(2)]
        public EventSource EventSource;

        [ProtoMember(3)]
        public ErrorEvent ErrorEvent;

        [ProtoMember(5)]
        public AnalyticsEvent AnalyticsEvent;

        [ProtoMember(6)]
        public PlayerDebugInfo PlayerDebugInfo;

        [ProtoMember(7)]
        public InfoEvent InfoEvent;

        [ProtoMember(8)]
        public ClientTrackingEvent ClientTrackingEvent;

        public static GameEvent CreateErrorEvent(string message, string stackTrace, EventSource eventSource, PlayerDebugInfo playerDebugInfo = null)
        {
            var errorEvent = new GameEvent(EventType.ErrorEvent, eventSource);
            // Only the error payload and the optional debug info are set; the other payload fields
            // stay null.
            errorEvent.ErrorEvent = new ErrorEvent();
            errorEvent.ErrorEvent.Message = message;
            errorEvent.ErrorEvent.StackTrace = stackTrace;
            errorEvent.PlayerDebugInfo = playerDebugInfo;
            return errorEvent;
        }

        public static GameEvent CreateInfoEvent(string message, EventSource eventSource, PlayerDebugInfo playerDebugInfo = null)
        {
            var infoEvent = new GameEvent(EventType.ErrorEvent, eventSource);
            // Fills the InfoEvent payload with the message and leaves ErrorEvent null.
            infoEvent.InfoEvent = new InfoEvent();
            infoEvent.InfoEvent.Message = message;
            infoEvent.PlayerDebugInfo = playerDebugInfo;
            return infoEvent;
        }

        public static GameEvent CreateAnalyticsEvent(AnalyticsEvent analyticsEvent, EventSource eventSource)
        {
            var gameEvent = new GameEvent(EventType.Analytics, eventSource);
            gameEvent.AnalyticsEvent = analyticsEvent;
            return gameEvent;
        }

        public GameEvent(EventType eventType, EventSource eventSource, ClientTrackingEvent clientTrackingEvent)
        {
            EventType = eventType;
            EventSource = eventSource;
            ClientTrackingEvent = clientTrackingEvent;
        }

        /// <summary>
        /// Parameterless constructor used when the object is deserialized.
        /// </summary>
        public GameEvent() 
        {

        }
        public GameEvent(EventType eventType, EventSource eventSource)
        {
            EventType = eventType;
            EventSource = eventSource;
        }

        public GameEvent(EventType eventType, EventSource eventSource, PlayerDebugInfo playerDebugInfo)
        {
            EventType = eventType;
            EventSource = eventSource;
            PlayerDebugInfo = playerDebugInfo;
        }

        public void SetTimestamp()
        {
            // The "s" format gives a sortable UTC time without a zone, e.g. 2000-01-02T03:04:05,
            // and the appended "Z" marks it as UTC.
            timestamp = DateTime.UtcNow.ToString("s") + "Z";
        }
    }
}
