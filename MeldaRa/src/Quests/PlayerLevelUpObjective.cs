/*
 * Objective that holds a single target level rather than a counter, deriving directly from
 * QuestObjective.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class PlayerLevelUpObjective : QuestObjective
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public int LevelRequired;

        public PlayerLevelUpObjective()
        {
        }

        public PlayerLevelUpObjective(string id)
        {
            Id = id;
        }
    }

}
