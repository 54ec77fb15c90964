/*
 * Objective tied to one zone id. It derives directly from QuestObjective and uses its own tags 1
 * and 2.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class CompleteZoneObjective : QuestObjective
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public string ZoneId;

        public CompleteZoneObjective()
        {
        }

        public CompleteZoneObjective(string id)
        {
            Id = id;
        }
    }

}
