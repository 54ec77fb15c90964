/*
 * Protobuf message that asks for chat history to be fetched or stored. The topic-and-count
 * constructor builds a Fetch request. The single-message constructor builds a Store request,
 * taking the topic from the message's channel name.
 */
using ProtoBuf;
using System;

namespace MeldaRa
{
    [Serializable, ProtoContract]
    public class ChatHistoryRequest
    {
        [ProtoMember(1)] public ChatHistoryRequestType ChatHistoryRequestType;
        [ProtoMember(2)] public int FetchCount;
        [ProtoMember(3)] public string Topic;
        [ProtoMember(4)] public ChatMessage ChatMessage;

        public ChatHistoryRequest()
        {
        }

        public ChatHistoryRequest(string topic, int fetchCount)
        {
            ChatHistoryRequestType = ChatHistoryRequestType.Fetch;
            Topic = topic;
            FetchCount = fetchCount;
        }

        public ChatHistoryRequest(ChatMessage chatMessage)
        {
            ChatHistoryRequestType = ChatHistoryRequestType.Store;
            ChatMessage = chatMessage;
            // Reads the field assigned just above, so the message passed in must not be null.
            Topic = ChatMessage.ChannelName;
        }
    }
}
