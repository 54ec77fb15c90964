/*
 * Serialized player data request. Its type says which of the card lists, deck changes, search
 * string, guild battle deck, game search spec or portrait id apply.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class PlayerDataRequest {
        [ProtoMember( 1 )]
        public PlayerDataRequestType PlayerDataRequestType;

        /// <summary>
        /// Both card lists and DeckChanges start empty, never null, after construction.
        /// </summary>
        [ProtoMember( 2 )]
        public List<ClientCard> PlayerCards = new List<ClientCard>();

        [ProtoMember( 3 )]
        public List<ClientCard> GuildCards = new List<ClientCard>();

        [ProtoMember( 5 )]
        public List<DeckChange> DeckChanges = new List<DeckChange>();

        [ProtoMember( 7 )]
        public string SearchString;

        [ProtoMember( 8 )]
        public string CurrentGuildBattleDeck;

        [ProtoMember( 9 )]
        public GameSearchSpec GameSearchSpec;

        [ProtoMember( 10 )]
        public string PortraitId;
    }
}
