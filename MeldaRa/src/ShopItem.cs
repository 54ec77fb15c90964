/*
 * A serializable shop entry with its cost, limit info and reward, where the reward is either an
 * item result or a card identifier.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class ShopItem
    {
        [ProtoMember(1)]
        public PurchaseRewardType PurchaseRewardType;

        [ProtoMember(2)]
        public string Identifier;

        /// <summary>
        /// Initialized to a new Item so that a parameterless construction never leaves the cost
        /// null.
        /// </summary>
        [ProtoMember(3)]
        public Item PurchaseCost = new Item();

        [ProtoMember(4)]
        public Item PuchaseItemResult = new Item();

        [ProtoMember(5)]
        public string CardIdentifier;

        [ProtoMember(6)]
        public PurchaseLimitInfo PurchaseLimitInfo;

        public ShopItem()
        {
            
        }
        /// <summary>
        /// Item-reward constructor: CardIdentifier stays null, and a missing limit becomes a new
        /// PurchaseLimitInfo.
        /// </summary>
        public ShopItem(string identifier, Item purchaseCost, Item puchaseResult, PurchaseRewardType purchaseRewardType, PurchaseLimitInfo purchaseLimitInfo = null)
        {
            PurchaseCost = purchaseCost;
            PuchaseItemResult = puchaseResult;
            Identifier = identifier;
            PurchaseRewardType = purchaseRewardType;
            PurchaseLimitInfo = purchaseLimitInfo == null ? new PurchaseLimitInfo() : purchaseLimitInfo;
        }

        /// <summary>
        /// Card-reward constructor: PuchaseItemResult keeps its empty Item from the field
        /// initializer.
        /// </summary>
        public ShopItem(string identifier, Item purchaseCost, string cardIdentifier, PurchaseRewardType purchaseRewardType, PurchaseLimitInfo purchaseLimitInfo = null)
        {
            PurchaseCost = purchaseCost;
            CardIdentifier = cardIdentifier;
            Identifier = identifier;
            PurchaseRewardType = purchaseRewardType;
            PurchaseLimitInfo = purchaseLimitInfo == null ? new PurchaseLimitInfo() : purchaseLimitInfo;
        }
    }
}
