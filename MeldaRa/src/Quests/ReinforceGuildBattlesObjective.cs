/*
 * Adds no fields to BasicQuestObjective. Its type, sent as ProtoInclude tag 55, is what tells it
 * apart.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class ReinforceGuildBattlesObjective : BasicQuestObjective
    {
        public ReinforceGuildBattlesObjective()
        {
        }

        public ReinforceGuildBattlesObjective(string id)
        {
            Id = id;
        }

    }
}
