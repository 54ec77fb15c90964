/*
 * Serialized request to join or create a game. It names the game, its type and subtype, team,
 * deck, stage and AI slot, and lists zone and event encounter ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class JoinGameRequest {
        [ProtoMember( 1 )]
        public string GameName;

        [ProtoMember( 2 )]
        public GameType GameType;

        [ProtoMember( 3 )]
        public string TeamName;

        [ProtoMember( 4 )]
        public string DeckId;

        [ProtoMember( 7 )]
        public long GameId;

        [ProtoMember( 8 )]
        public JoinGameStage JoinGameStage;

        [ProtoMember( 9 )]
        public string AiSlotId;

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them without checking.
        /// </summary>
        [ProtoMember( 10 )]
        public List<string> ZoneIds = new List<string>();

        [ProtoMember( 11 )]
        public List<string> EventEncounterIds = new List<string>();

        [ProtoMember( 12 )]
        public bool UsingGroupFinder; // the person is searching for a game vs. create/join one from the game menu

        [ProtoMember( 13 )]
        public GameSubType GameSubType;
    }
}
