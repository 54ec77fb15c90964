/*
 * Protobuf-net request that names a quest message type and the quest and objective it targets by
 * string id.
 */
using System;
using ProtoBuf;

namespace MeldaRa.GameMessages
{
    [Serializable]
    [ProtoContract]
    public class QuestRequest
    {
        [ProtoMember(1)]
        public QuestMessageType QuestMessageType;

        [ProtoMember(2)]
        public string QuestId;

        [ProtoMember(3)]
        public string ObjectiveId;
    }
}
