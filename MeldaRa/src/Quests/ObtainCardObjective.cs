/*
 * Counter objective for cards of a required StarRating. CardsObtained holds a list of card ids
 * alongside the counter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class ObtainCardObjective : QuestObjective
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public int QuantityRequired;

        [ProtoMember(3)]
        public int CurrentQuantity;

        [ProtoMember(4)]
        public StarRating StarRatingRequired;

        /// <summary>
        /// Starts empty under both constructors, because the field initializer runs before either
        /// constructor body.
        /// </summary>
        [ProtoMember(5)]
        public List<string> CardsObtained = new List<string>();

        public ObtainCardObjective()
        {
        }

        public ObtainCardObjective(string id)
        {
            Id = id;
        }
    }
}
