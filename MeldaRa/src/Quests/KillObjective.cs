/*
 * Adds no fields to BasicQuestObjective and is identified by ProtoInclude tag 52.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class KillObjective : BasicQuestObjective
    {
        public KillObjective()
        {
        }

        public KillObjective(string id)
        {
            Id = id;
        }
    }

}
