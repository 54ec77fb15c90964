/*
 * Cards and items offered by one side of a trade, with a quantity check on items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class TradeItems {
        [ProtoMember( 1 )]
        public List<ClientCard> PlayerCards = new List<ClientCard>();

        [ProtoMember( 2 )]
        public List<Item> Items = new List<Item>();

        public bool HasItemQuantity( ItemType itemType, int quantity ) {
            // True only when one single item of the type has at least this quantity; quantities
            // are not summed, so two items of 3 each fail a check for 5.
            return Items.Any( pi => pi.Quantity >= quantity && pi.ItemType == itemType );
        }
    }
}
