/*
 * Protobuf-serializable chat request giving a chat request type and a channel name.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ChatRequest {
        [ProtoMember(1)]
        public ChatRequestType ChatRequestType;
        [ProtoMember(2)]
        public string ChannelName;
    }
}
