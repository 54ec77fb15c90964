/*
 * Counter objective for an ItemType that compares CurrentQuantity with QuantityRequired. It
 * numbers its own tags and leaves tag 4 unassigned.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class CurrencyObjective : QuestObjective
    {
        [ProtoMember(1)]
        public ItemType ItemType;

        [ProtoMember(2)]
        public int QuantityRequired;

        [ProtoMember(3)]
        public int CurrentQuantity;

        [ProtoMember(5)]
        public string Id;

        public CurrencyObjective()
        {
        }

        public CurrencyObjective(string id)
        {
            Id = id;
        }
    }
}
