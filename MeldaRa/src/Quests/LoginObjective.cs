/*
 * Adds no fields to BasicQuestObjective. Its type, sent as ProtoInclude tag 56, is what tells it
 * apart.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class LoginObjective : BasicQuestObjective
    {
        public LoginObjective()
        {
        }

        public LoginObjective(string id)
        {
            Id = id;
        }
    }
}
