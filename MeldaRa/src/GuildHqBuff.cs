/*
 * Pairs a buff effect with the moment it ends, serialized through protobuf member numbers.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GuildHqBuff
    {
        [ProtoMember(1)]
        public BuffEffect BuffEffect;
        
        [ProtoMember(2)]
        public DateTimeOffset EndDateTime;        
    }    
}
