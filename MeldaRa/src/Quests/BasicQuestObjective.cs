/*
 * Shared base for counter-style quest objectives, holding an id plus current and required
 * quantities. The ProtoInclude tags 50 to 56 tell protobuf-net which subclass a message holds, so
 * they must stay fixed and must not clash with member tags 1 to 3.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    [ProtoInclude(50, typeof(CardLevelUpObjective))]
    [ProtoInclude(51, typeof(HelpFriendObjective))]
    [ProtoInclude(52, typeof(KillObjective))]
    [ProtoInclude(53, typeof(UseGroupFinderObjective))]
    [ProtoInclude(54, typeof(WinGuildBattleObjective))]
    [ProtoInclude(55, typeof(ReinforceGuildBattlesObjective))]
    [ProtoInclude(56, typeof(LoginObjective))]
    public class BasicQuestObjective : QuestObjective
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public int CurrentQuantity;

        [ProtoMember(3)]
        public int QuantityRequired;

        public BasicQuestObjective()
        {
        }

        public BasicQuestObjective(string id)
        {
            Id = id;
        }
    }
}
