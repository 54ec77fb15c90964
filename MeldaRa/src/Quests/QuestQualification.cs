/*
 * Protobuf base for quest qualifications; tag 600 lets OtherQuestQualification round-trip through
 * this type.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    [ProtoInclude(600, typeof(OtherQuestQualification))]
    public class QuestQualification
    {
        [ProtoMember(101)] public bool IsCompleted = false;

        [ProtoMember(100)] public string CompletedAt = null;
    }
}
