/*
 * Protobuf-serialized qualification that is met only when the quest named by RequiredQuestId is
 * completed.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class OtherQuestQualification : QuestQualification
    {
        [ProtoMember(1)]
        public string RequiredQuestId;
    }
}
