/*
 * Defines the guild member shop: a static catalogue priced in guild salary with weekly limits,
 * lookups of cost and limit, and builders for trade requests that buy an item or a card. Catalogue
 * identifiers are the GuildShopItem names, which is how GetPurchaseLimit and GuildMemberShopCost
 * find entries. BundleOfGold and EventTicketPotion have enum values and item mappings but no
 * catalogue entry, so cost or limit lookups for them throw InvalidOperationException.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using ProtoBuf;
using Newtonsoft.Json;

namespace MeldaRa
{
    public class ShopDataGuild
    {
        public enum GuildShopItem
        {
            Medal,
            Plaque,
            ExpPotion,
            EventTicketPotion,
            BundleOfGold,
            SummonTicket,
            WeeklyFeatured4StarCard,
            WeeklyFeatured5StarCard,
        }

        public static readonly string FourStarWeekly = "Aidan";
        public static readonly string FiveStarWeekly = "Mint";
        
        /// <summary>
        /// Each entry pays GuildSalary for one reward under a weekly cap. For example, Medal costs
        /// 4000 salary and may be bought 10 times a week. The two featured-card entries give the
        /// named card instead of an item.
        /// </summary>
        public static readonly List<ShopItem> GuildMemberShop = new List<ShopItem> 
        {
            new ShopItem(GuildShopItem.Medal.ToString(), new Item(ItemType.GuildSalary, 4000), 
                    new Item(ItemType.Medal, 1), PurchaseRewardType.Item, PurchaseLimitInfo.WeeklyLimit(10)),
                new ShopItem(GuildShopItem.Plaque.ToString(), new Item(ItemType.GuildSalary, 5000), 
                    new Item(ItemType.Plaque, 1), PurchaseRewardType.Item, PurchaseLimitInfo.WeeklyLimit(4)),
                new ShopItem(GuildShopItem.SummonTicket.ToString(), new Item(ItemType.GuildSalary, 25000), 
                    new Item(ItemType.SummonTicket, 1), PurchaseRewardType.Item, PurchaseLimitInfo.WeeklyLimit(2)),
                new ShopItem(GuildShopItem.ExpPotion.ToString(), new Item(ItemType.GuildSalary, 10000), 
                    new Item(ItemType.PlayerExperiencePotion30, 1), PurchaseRewardType.Item, PurchaseLimitInfo.WeeklyLimit(2)),
                new ShopItem(GuildShopItem.WeeklyFeatured4StarCard.ToString(), new Item(ItemType.GuildSalary, 100000), 
                    FourStarWeekly, PurchaseRewardType.Card, PurchaseLimitInfo.WeeklyLimit(1)),
                new ShopItem(GuildShopItem.WeeklyFeatured5StarCard.ToString(), new Item(ItemType.GuildSalary, 250000), 
                    FiveStarWeekly, PurchaseRewardType.Card, PurchaseLimitInfo.WeeklyLimit(1)),
        };

        /// <summary>
        /// All enum values in declaration order, built once through reflection.
        /// </summary>
        public static List<GuildShopItem> GuildShopItems = Enum.GetValues(typeof(GuildShopItem)).Cast<GuildShopItem>().ToList();

        /// <summary>
        /// Has no entries for the two featured cards; those are bought through
        /// CreateBuyGuildCardRequest instead.
        /// </summary>
        public static Dictionary<GuildShopItem, ItemType> GuildShopToItem = new Dictionary<GuildShopItem, ItemType>(){
            { GuildShopItem.SummonTicket, ItemType.SummonTicket },
            { GuildShopItem.BundleOfGold, ItemType.BundleOfGold },
            { GuildShopItem.Medal, ItemType.Medal },
            { GuildShopItem.Plaque, ItemType.Plaque },
            { GuildShopItem.ExpPotion, ItemType.PlayerExperiencePotion30 },
            { GuildShopItem.EventTicketPotion, ItemType.EventTicketPotion }            
        };
        
        /// <summary>
        /// GetPurchaseLimit("Plaque") returns 4; an unknown identifier makes First throw
        /// InvalidOperationException.
        /// </summary>
        public static int GetPurchaseLimit(string identifier)
        {
            return GuildMemberShop.First(s => s.Identifier == identifier).PurchaseLimitInfo.PurchaseLimit;
        }

        /// <summary>
        /// GuildMemberShopCost(GuildShopItem.SummonTicket) returns 25000, the salary quantity of
        /// that entry's cost.
        /// </summary>
        public static int GuildMemberShopCost(GuildShopItem guildShopItem)
        {
            return GuildMemberShop.First(s => s.Identifier == guildShopItem.ToString()).PurchaseCost.Quantity;
        }

        /// <summary>
        /// Indexing throws KeyNotFoundException for the featured-card values. The item goes into
        /// SellerItems at quantity 1, and no cost is set here.
        /// </summary>
        public static TradeRequest CreateBuyGuildItemRequest(GuildShopItem guildShopItem)
        {
            TradeRequest tradeRequest = new TradeRequest();
            ItemType tradeItemType = GuildShopToItem[guildShopItem];
            tradeRequest.Trade.TradeType = TradeType.GuildMemberShop;
            tradeRequest.Trade.SellerItems = new TradeItems();
            tradeRequest.Trade.SellerItems.Items = new List<Item>();
            tradeRequest.Trade.SellerItems.Items.Add(new Item(tradeItemType, 1));
            return tradeRequest;
        }

        /// <summary>
        /// Places the card in SellerItems.PlayerCards under the GuildMemberShop trade type,
        /// mirroring the item request.
        /// </summary>
        public static TradeRequest CreateBuyGuildCardRequest(ClientCard card)
        {
            TradeRequest tradeRequest = new TradeRequest();
            tradeRequest.Trade.TradeType = TradeType.GuildMemberShop;
            tradeRequest.Trade.SellerItems = new TradeItems();
            tradeRequest.Trade.SellerItems.PlayerCards = new List<ClientCard>();
            tradeRequest.Trade.SellerItems.PlayerCards.Add(card);
            return tradeRequest;
        }
    }
}
