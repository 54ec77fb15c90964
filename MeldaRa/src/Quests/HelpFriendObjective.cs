/*
 * Adds no fields to BasicQuestObjective. Its type, sent as ProtoInclude tag 51, is what tells it
 * apart.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class HelpFriendObjective : BasicQuestObjective
    {
        public HelpFriendObjective()
        {
        }

        public HelpFriendObjective(string id)
        {
            Id = id;
        }
    }

}
