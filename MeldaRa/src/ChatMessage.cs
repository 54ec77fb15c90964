/*
 * Protobuf-serializable chat message pairing a channel name with a player message.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ChatMessage
    {
        [ProtoMember(1)]
        public string ChannelName;
        [ProtoMember(2)]
        public PlayerMessage PlayerMessage;
    }
}
