/*
 * Serialized record of one card moving from one deck to another.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class DeckChange {
        [ProtoMember( 1 )]
        public string CardId;

        [ProtoMember( 2 )]
        public string FromDeck;

        [ProtoMember( 3 )]
        public string ToDeck;

        [ProtoMember( 4 )]
        public DeckChangeType DeckChangeType;

        public DeckChange() {
        }

        public DeckChange( string cardId, string fromDeck, string toDeck ) {
            // This constructor always marks the change as a card move; the empty one leaves the
            // type at its default.
            DeckChangeType = DeckChangeType.Card;
            CardId = cardId;
            FromDeck = fromDeck;
            ToDeck = toDeck;
        }
    }
}
