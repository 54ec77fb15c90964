using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// Describes the tiles an effect applies to: tiles whose BmType matches (or does not match)
    /// BmType, owned by entities in the given relation.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class TileMatchSpec
    {
        [ProtoMember(1)]
        public MatchCondition MatchCondition;

        [ProtoMember(2)]
        public BmType BmType;

        [ProtoMember(3)]
        public RelationType RelationType;

        public static TileMatchSpec BmTypeSpec(MatchCondition matchCondition, BmType bmType, RelationType relationType)
        {
            return new TileMatchSpec
            {
                MatchCondition = matchCondition,
                BmType = bmType,
                RelationType = relationType
            };
        }
    }
}
