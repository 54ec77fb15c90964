/*
 * Protobuf-serializable reply to a card request that echoes the request type. It carries deck
 * lists, cards, a single deck, and the current, guild battle and destroyed deck ids. Tag 5 is
 * skipped, so tags do not follow field order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class CardResponse {
        [ProtoMember(1)]
        public CardRequestType CardRequestType;
        /// <summary>
        /// Both lists start empty, so a response built without decks or cards exposes empty lists
        /// rather than null.
        /// </summary>
        [ProtoMember(2)]
        public List<DeckData> DeckDatas = new List<DeckData>();
        [ProtoMember(3)]
        public List<ClientCard> Cards = new List<ClientCard>();
        [ProtoMember(4)]
        public DeckData DeckData;
        [ProtoMember(6)]
        public string CurrentGuildBattleDeckId;
        [ProtoMember(7)]
        public string CurrentDeckId;
        [ProtoMember(8)]
        public string DestroydDeckId;
        
        public CardResponse() {}
        
        public CardResponse(CardRequestType requestType) {
            CardRequestType = requestType;
        }
    }
}
