/*
 * A protobuf and binary-serializable record pairing a chain bonus stage with a match count.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class ChainBonusUpdate
    {
        [ProtoMember(1)]
        public ChainBonusStage ChainBonusStage;

        [ProtoMember(2)]
        public int MatchCount;

        /// <summary>
        /// Parameterless constructor used when the object is deserialized.
        /// </summary>
        public ChainBonusUpdate()
        {

        }

        public ChainBonusUpdate(ChainBonusStage chainBonusStage, int matchCount)
        {
            ChainBonusStage = chainBonusStage;
            MatchCount = matchCount;
        }
    }
}
