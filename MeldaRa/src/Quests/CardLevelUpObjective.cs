/*
 * Adds no fields to BasicQuestObjective. Its type, sent as ProtoInclude tag 50, is what tells it
 * apart.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class CardLevelUpObjective : BasicQuestObjective
    {
        public CardLevelUpObjective()
        {
        }

        public CardLevelUpObjective(string id)
        {
            Id = id;
        }

    }
}
