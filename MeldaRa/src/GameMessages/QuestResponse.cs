using System;
using MeldaRa.Quests;
using ProtoBuf;

namespace MeldaRa.GameMessages
{
    [Serializable]
    [ProtoContract]
    public class QuestResponse
    {
        [ProtoMember(1)]
        public QuestMessageType QuestMessageType;

        /// <summary>
        /// Null when the response carries no quest list.
        /// </summary>
        [ProtoMember(2)]
        public PlayerQuests PlayerQuests;

        [ProtoMember(3)]
        public Quest Quest;

        [ProtoMember(4)]
        public bool Success;
    }
}
