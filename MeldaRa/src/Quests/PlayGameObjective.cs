/*
 * Counter objective limited to one kind of game, chosen from the nested PlayGameType enum and
 * stored under tag 5.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class PlayGameObjective : QuestObjective
    {
        /// <summary>
        /// Members take the values 0 to 7 by position, and protobuf-net writes that number, so
        /// inserting or reordering members changes the meaning of stored objectives.
        /// </summary>
        public enum PlayGameType
        {
            StoryBattleOrEventBattle,
            StoryBattle,
            EventBattle,
            GuildBattle,
            Unranked,
            Ranked,
            AIEasy,
            AIHard
        }

        [ProtoMember(2)]
        public string Id;

        [ProtoMember(3)]
        public int CurrentQuantity;

        [ProtoMember(4)]
        public int QuantityRequired;

        [ProtoMember(5)]
        public PlayGameType GameType;

        public PlayGameObjective()
        {
        }

        public PlayGameObjective(string id)
        {
            Id = id;
        }
    }

}
