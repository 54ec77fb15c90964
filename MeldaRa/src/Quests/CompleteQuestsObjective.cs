/*
 * Objective that tracks a list of required quest ids against a list of completed ones. It derives
 * directly from QuestObjective, so it is not among BasicQuestObjective's ProtoInclude subtypes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class CompleteQuestsObjective : QuestObjective
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public List<string> RequiredQuests = new List<string>();

        [ProtoMember(3)]
        public List<string> CompletedQuests = new List<string>();

        public CompleteQuestsObjective()
        {
        }

        public CompleteQuestsObjective(string id)
        {
            Id = id;
        }
    }

}
