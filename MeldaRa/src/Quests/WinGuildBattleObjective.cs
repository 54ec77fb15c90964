/*
 * Adds no fields to BasicQuestObjective. Its type, sent as ProtoInclude tag 54, tells it apart.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class WinGuildBattleObjective : BasicQuestObjective
    {
        public WinGuildBattleObjective()
        {
        }

        public WinGuildBattleObjective(string id)
        {
            Id = id;
        }
    }

}
