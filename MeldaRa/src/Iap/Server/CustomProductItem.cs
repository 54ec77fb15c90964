/*
 * Server-side description of a purchasable product. It covers rewards, display texts, the levels
 * that open and close availability, and a per-account purchase limit.
 */
using System;
using System.Collections.Generic;
using Item = MeldaRa.Item;

namespace MeldaRa.Iap.Server
{
    [Serializable]
    public class CustomProductItem
    {
        public string id;
        public List<Item> PurchaseRewards = new List<Item>();
        public string ExtraProductInfo;
        public string ExtraPromotionalInfo;
        public IapPromotionalType PromoType;
        public IapBannerItemType BannerType;

        public int LevelAtWhichAvailable;
        public int LevelAtWhichToRemovePrompt;
        public int LevelAtWhichUnavailable;

        public bool ShouldShowInIapListing;
        public int NumberOfAllowedPurchasesPerAccount;
        public ItemType ItemType;
        public bool IsGrowthProduct;

        /// <summary>
        /// A limit of zero or below means purchases of this product are not tracked per account.
        /// </summary>
        public bool ShouldTrackIapPurchase()
        {
            return NumberOfAllowedPurchasesPerAccount > 0;
        }
    }
}
