/*
 * Protobuf-serializable event carrying a single text message.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class InfoEvent
    {
        [ProtoMember(1)]
        public string Message;
    }
}
