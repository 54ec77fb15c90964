/*
 * Adds no fields to BasicQuestObjective. Its type, sent as ProtoInclude tag 53, tells it apart.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class UseGroupFinderObjective : BasicQuestObjective
    {
        public UseGroupFinderObjective()
        {
        }

        public UseGroupFinderObjective(string id)
        {
            Id = id;
        }
    }
}
