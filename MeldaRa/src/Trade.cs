/*
 * Serialized trade between buyer and seller. Depending on TradeType, it carries item sets, an
 * in-app purchase invoice, a claim availability, gacha request and response, a shop item
 * identifier or item definitions.
 */
using System;
using System.Collections.Generic;
using MeldaRa.Iap;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class Trade {
        [ProtoMember( 1 )]
        public TradeType TradeType;

        [ProtoMember( 2 )]
        public string BuyerId;

        [ProtoMember( 3 )]
        public string SellerId;

        [ProtoMember( 4 )]
        public TradeItems BuyerItems;

        [ProtoMember( 5 )]
        public TradeItems SellerItems;

        [ProtoMember( 7 )]
        public IapProductInvoice IapProductInvoice;

        [ProtoMember( 8 )]
        public string ClaimAvailabilityId;

        [ProtoMember( 9 )]
        public GachaRequest GachaRequest;

        [ProtoMember( 10 )]
        public GachaResponse GachaResponse;

        [ProtoMember( 11 )]
        public string ShopItemIdentifer;

        [ProtoMember( 12 )]
        public ItemAvailability ClaimItemAvailability;

        /// <summary>
        /// Starts empty rather than null after construction.
        /// </summary>
        [ProtoMember( 13 )]
        public List<PlayerItemDef> PlayerItemDefs = new List<PlayerItemDef>();
    }
}
