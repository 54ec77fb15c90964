/*
 * Protobuf-serializable record pairing a topic with its chat messages. The parameterless
 * constructor starts with an empty list, while the other stores the passed list reference.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace MeldaRa
{    
    [Serializable, ProtoContract]
    public class ChatHistory
    {
        [ProtoMember(1)] public string Topic;
        [ProtoMember(2)] public List<ChatMessage> ChatMessages = new List<ChatMessage>();

        public ChatHistory()
        {
        }

        public ChatHistory(string topic, List<ChatMessage> chatMessages)
        {
            Topic = topic;
            ChatMessages = chatMessages;
        }
    }
}
