/*
 * Counter objective described by a tile type and a tile count, with its own tag numbers.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    [ProtoContract]
    public class MatchObjective : QuestObjective
    {
        /// <summary>
        /// Defaults to BmType.Any, so an objective built without setting it carries Any. It is
        /// encoded as TwosComplement, like the other BmType fields.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
        public BmType BmType = BmType.Any;

        [ProtoMember(2)]
        public int TileCount;

        [ProtoMember(3)]
        public int QuantityRequired;

        [ProtoMember(4)]
        public int CurrentQuantity;

        [ProtoMember(5)]
        public string Id;

        public MatchObjective()
        {
        }

        public MatchObjective(string id)
        {
            Id = id;
        }
    }

}
