/*
 * Outcome of a gacha roll: item definitions rolled, items granted and the current step per gacha,
 * keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class GachaResult {
        [ProtoMember( 1 )]
        public List<PlayerItemDef> RollResults = new List<PlayerItemDef>();

        [ProtoMember( 2 )]
        public List<PlayerItem> ItemsGranted = new List<PlayerItem>();

        [ProtoMember( 3 )]
        public Dictionary<string, int> CurrentStepsForGachas = new Dictionary<string, int>();

        public PlayerItemDef RollResult( string itemDefId ) {
            // Returns the first definition with this Id and throws InvalidOperationException when
            // none matches.
            return RollResults.First( r => r.Id == itemDefId );
        }
    }
}
