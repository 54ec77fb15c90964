/*
 * Protobuf-net notice that pairs an ability's string id with a monster's int id.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class MonsterAbilityUsed
    {
        [ProtoMember(1)]
        public string AbilityId;

        [ProtoMember(2)]
        public int MonsterId;
    }
}
