/*
 * Per-slot tallies of tiles matched and executive uses, created fresh by
 * DeckData.CreateSlotCounters.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class DeckSlotCounters
    {
        [ProtoMember(1)]
        public int SlotId;

        [ProtoMember(2)]
        public int TilesMatched;

        [ProtoMember(3)]
        public int ExecutiveUsedCount;
    }
}
