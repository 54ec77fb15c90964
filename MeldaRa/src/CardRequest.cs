/*
 * Protobuf-serializable request naming a card or deck operation by type. It carries optional
 * fields for a deck update, a battle deck id, a new deck name or a deck to destroy.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class CardRequest {
        [ProtoMember(1)]
        public CardRequestType CardRequestType;
        [ProtoMember(2)]
        public DeckUpdate DeckUpdate;
        [ProtoMember(3)]
        public string BattleDeckId;
        [ProtoMember(4)]
        public string NewDeckName;
        [ProtoMember(5)]
        public string DestroyDeckId;
        
        public CardRequest() {}
        
        public CardRequest(CardRequestType requestType) {
            CardRequestType = requestType;
        }
    }
}
