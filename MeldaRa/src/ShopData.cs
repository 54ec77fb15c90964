/*
 * Static pricing rules for cards, plus the gold shop catalogue. Card buy, level-up and sell prices
 * all depend on the ability's StarRating. Level-up cost evaluates one of two polynomials at the
 * card level and scales the result, and sell price is derived from level-up cost. Evolution checks
 * and evolution costs come from two separate tables keyed by level ranges. A level flagged by
 * EvolveRequired therefore still costs 0 unless EvolveCost holds a matching range.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa
{
  public class ShopData
  {
    public static Polynomial PlayerCardLevelUpCost = new Polynomial(50.0, .0013, 4.2);
    public static Polynomial GuildCardLevelUpCost = new Polynomial(5000.0, 1.5, 2.6);
    public static Polynomial CardSellPrice = new Polynomial(0, 1, 1);
    /// <summary>
    /// Each rating lists single-level ranges at 20, 30, 40 and 50. A rating missing from this map
    /// makes EvolveRequired throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<StarRating, List<IntRange>> EvolveLevels = new Dictionary<StarRating, List<IntRange>>()
    {
      {StarRating.Three, new List<IntRange>()
                         {new IntRange(20,20), new IntRange(30, 30), new IntRange(40, 40), new IntRange(50, 50)}},
      {StarRating.Four, new List<IntRange>()
                         {new IntRange(20,20), new IntRange(30, 30), new IntRange(40, 40), new IntRange(50, 50)}},
      {StarRating.Five, new List<IntRange>()
                         {new IntRange(20,20), new IntRange(30, 30), new IntRange(40, 40), new IntRange(50, 50)}}
    };

    /// <summary>
    /// Costs rise with star rating within each range. For example, the 20 range costs 2, 5 and 10
    /// for three, four and five stars.
    /// </summary>
    private static readonly Dictionary<IntRange, Dictionary<StarRating, int>> EvolveCost = new Dictionary
    <IntRange, Dictionary<StarRating, int>>()
    {
      {
        new IntRange(20, 20), new Dictionary<StarRating, int>(){{StarRating.Three, 2}, {StarRating.Four, 5}, {StarRating.Five, 10}}
      },
      {
        new IntRange(30, 30), new Dictionary<StarRating, int>(){{StarRating.Three, 5}, {StarRating.Four, 10}, {StarRating.Five, 20}}
      },
      {
        new IntRange(40, 40), new Dictionary<StarRating, int>(){{StarRating.Three, 10}, {StarRating.Four, 20}, {StarRating.Five, 40}}
      },
      {
        new IntRange(50, 50), new Dictionary<StarRating, int>(){{StarRating.Three, 20}, {StarRating.Four, 40}, {StarRating.Five, 80}}
      }
    };

    public static int GetEvolveCost(StarRating starRating, int level)
    {
      int cost = 0;
      // The matching key is indexed again using the same instance, so the lookup succeeds even if
      // IntRange does not override equality.
      var levelRange = EvolveCost.Keys.FirstOrDefault(range => range.Contains(level));
      // A level outside every range costs 0.
      if (levelRange == null) { return cost; }
      // A star rating missing from the inner table makes First throw InvalidOperationException.
      // For example, Four at the (30,30) range yields 10.
      return EvolveCost[levelRange].First(kvp => kvp.Key == starRating).Value;
    }

    public static bool EvolveRequired(StarRating starRating, int level)
    {
      return EvolveLevels[starRating].Any(l => l.Contains(level));
    }

    private static readonly Dictionary<StarRating, int> CostForGuildCardPurchase = new Dictionary<StarRating, int>()
    {
      {StarRating.Three, 15000},
      {StarRating.Four, 30000},
      {StarRating.Five, 60000}
    };
    private static readonly int GuildExecutivePrice = 1000000;

    public static int GetCardBuyCost(bool isGuildCard, Ability ability)
    {
      // Only guild executives get the fixed 1,000,000 price. Every other card, guild or not, is
      // priced by rating from CostForGuildCardPurchase, and a rating other than Three, Four or
      // Five throws KeyNotFoundException.
      if (isGuildCard && ability is ExecutiveAbility) { return GuildExecutivePrice; }
      return CostForGuildCardPurchase[ability.StarRating];
    }

    public static int GetCardLevelUpCost(int level, bool isGuildCard, Ability ability)
    {
      // For example, if the chosen polynomial gives 100 for a four-star card, the cost is 1.7 ×
      // 100 = 170. Math.Round uses banker's rounding by default, so 42.5 would become 42.
      double baseCost = isGuildCard ? GuildCardLevelUpCost.GetValue(level) : PlayerCardLevelUpCost.GetValue(level);
      double mul = GetCardCostMultiplier(ability.StarRating, isGuildCard);
      return (int)System.Math.Round(mul * baseCost);
    }

    private static double GetCardCostMultiplier(StarRating starRating, bool isGuildCard)
    {
      // Only five-star cards differ between guild (3.1) and player (2.8) cards. Four-star cards
      // use 1.7 for both, and any other rating uses 1.
      if (starRating == StarRating.Five)
      {
        return isGuildCard ? 3.1 : 2.8;
      }
      if (starRating == StarRating.Four) { return 1.7; }
      return 1;
    }

    public static int GetCardSellPrice(int level, bool isGuildCard, Ability ability)
    {
      // Integer division truncates, so a level-up cost of 170 sells for 42.
      return GetCardLevelUpCost(level, isGuildCard, ability) / 4;
    }

    public static List<ShopItem> ShopItemsForTradeType(TradeType tradeType)
    {
      switch (tradeType)
      {
        case TradeType.GuildMemberShop:
          return ShopDataGuild.GuildMemberShop;
        case TradeType.GoldShop:
          return GoldShop;
      }
      // Unhandled trade types get a new empty list. The two handled types return shared static
      // lists, so a caller that edits the result changes the shop for everyone.
      return new List<ShopItem>();
    }

    public enum GoldShopItem
    {
      Gems100,
      Gems350,
      Gems1600,
      Gems3000,
    }

    /// <summary>
    /// Number awarded per star rating for a duplicate card: 2, 5 and 15.
    /// </summary>
    public static Dictionary<StarRating, int> PlaquesAwardedForDuplicate = new Dictionary<StarRating, int>()
    {
      {StarRating.Three, 2},
      {StarRating.Four, 5},
      {StarRating.Five, 15},
    };

    /// <summary>
    /// Each entry pairs its price in gems with the gold it gives; the enum name serves as the item
    /// id.
    /// </summary>
    public static readonly List<ShopItem> GoldShop = new List<ShopItem>()
    {
      new ShopItem(GoldShopItem.Gems100.ToString(), new Item(ItemType.Gems, 100),  new Item(ItemType.Gold, 25*1000), PurchaseRewardType.Item), 
      new ShopItem(GoldShopItem.Gems350.ToString(), new Item(ItemType.Gems, 350),  new Item(ItemType.Gold, 100*1000), PurchaseRewardType.Item), 
      new ShopItem(GoldShopItem.Gems1600.ToString(), new Item(ItemType.Gems, 1600), new Item(ItemType.Gold, 500*1000), PurchaseRewardType.Item), 
      new ShopItem(GoldShopItem.Gems3000.ToString(), new Item(ItemType.Gems, 3000), new Item(ItemType.Gold,1000*1000), PurchaseRewardType.Item),
    };
  }
}
