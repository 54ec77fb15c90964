/*
 * A serializable record of a deck slot's card id and its ability id.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class DeckSlotCard
    {
        [ProtoMember(1)]
        public string Id;

        [ProtoMember(2)]
        public string AbilityId;

        public DeckSlotCard()
        {

        }
    }
}
