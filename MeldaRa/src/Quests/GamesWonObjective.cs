/*
 * Counter objective with a GameName string alongside current and required quantities. It derives
 * from QuestObjective directly and numbers its own tags.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class GamesWonObjective : QuestObjective
    {
        [ProtoMember(1)]
        public int QuantityRequired;

        [ProtoMember(2)]
        public int CurrentQuantity;

        [ProtoMember(3)]
        public string GameName;

        [ProtoMember(5)]
        public string Id;

        public GamesWonObjective()
        {
        }

        public GamesWonObjective(string id)
        {
            Id = id;
        }
    }

}
