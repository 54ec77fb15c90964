/*
 * Checks the deck arithmetic fed from StaticData, the ShopData price tables, PlayerItems currency
 * counts and the IAP mappings. StaticData and the PlayerItems singleton are process-wide. For that
 * reason the constructor first clears them through Dispose, then loads a small fixed set of
 * abilities, curves and multipliers, and Dispose wipes them again after each test. The StaticState
 * collection keeps the tests that share this state from running at the same time. Each deck test
 * calls CreateSlots before filling the deck, because slots are looked up by BmType afterwards.
 */
using System;
using System.Linq;
using MeldaRa;
using MeldaRa.Iap;
using Xunit;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Decks scored from StaticData, shop prices, the player's currency and the store mappings.
    /// </summary>
    [Collection("StaticState")]
    public class EconomyTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance for every test, so this setup runs before each one.
        /// </summary>
        public EconomyTests()
        {
            // Starts from empty static data: a boot test before this one leaves the bundle's loaded.
            Dispose();
            // Each staff ability has hp, one attack value in its own colour and a Budget of 5. The
            // executive has only hp, which the health figure below leaves out.
            StaticData.CardAbilities.Add(new CardAbility { id = "fire", bmType = BmType.Red, redAttack = 10, hp = 100, Budget = 5 });
            StaticData.CardAbilities.Add(new CardAbility { id = "leaf", bmType = BmType.Green, greenAttack = 20, hp = 50, Budget = 5 });
            StaticData.ExecutiveAbilities.Add(new ExecutiveAbility { id = "boss", hp = 1000 });
            // Damage factor level / 10, health factor 1 + level / 10, budget factor 1.
            StaticData.CardMatchDamageCurves.Add(ProgressionTests.Curve(1, 100, 0, 0.1, 1));
            StaticData.PlayerCardHealthCurves.Add(ProgressionTests.Curve(1, 100, 1, 0.1, 1));
            StaticData.AbilityDamageCurves.Add(ProgressionTests.Curve(1, 100, 1, 0, 1));
            StaticData.DeckScorePlayerMulti = 2;
            StaticData.DeckScoreCardHealthMulti = StaticData.DeckScoreCardDamageMulti = StaticData.DeckScoreBudgetMulti = 1;
        }

        public void Dispose()
        {
            StaticData.CardAbilities.Clear();
            StaticData.ExecutiveAbilities.Clear();
            StaticData.CardMatchDamageCurves.Clear();
            StaticData.PlayerCardHealthCurves.Clear();
            StaticData.AbilityDamageCurves.Clear();
            // Zeroing the multipliers stops a later test from scoring decks with this test's
            // weights.
            StaticData.DeckScorePlayerMulti = StaticData.DeckScoreCardHealthMulti = StaticData.DeckScoreCardDamageMulti = StaticData.DeckScoreBudgetMulti = 0;
            // With the current owner cleared, a test that counts by owner has to set one itself,
            // as the currency test does.
            PlayerItems.Instance.SetCurrentOwnerId(null);
        }

        /// <summary>
        /// At level 10 the curves above give a damage factor of 1 and a health factor of 2.
        /// </summary>
        static ClientCard Card(string id, string abilityId, int level = 10) => new ClientCard { Id = id, AbilityId = abilityId, Level = level };

        [Fact]
        public void DeckScoreWeighsItsStaffCardsHealthDamageAndBudget()
        {
            var deck = new DeckData();
            deck.CreateSlots();
            deck.GetSlot(BmType.Red).AddStaffCard(Card("c1", "fire"));
            deck.GetSlot(BmType.Green).AddStaffCard(Card("c2", "leaf"));
            deck.GetSlot(BmType.Red).SetExecutiveCard(Card("e1", "boss"));

            // The staff cards alone give 100 × 2 + 50 × 2 = 300. The executive's 1000 hp is not
            // part of this figure.
            Assert.Equal(300f, deck.GetHealth(), 3);
            // Damage at level 10 is 10 × 1 + 20 × 1 = 30, and the budget is 5 + 5 = 10.
            Assert.Equal(30f, deck.DeckScoreDamage(), 3);
            Assert.Equal(10f, deck.Budget(), 3);
            // The expected score equals 2 × (300 + 30 + 10) = 680: the player multiplier times the
            // three parts, each weighted by 1.
            Assert.Equal(680f, deck.GetDeckScore(), 3);
            // GetStaffSlot finds the slot that holds card c2, which is the green slot it was added
            // to.
            Assert.Equal(BmType.Green, deck.GetStaffSlot("c2").GetBmType());
            Assert.True(deck.GetExecutiveCardById("e1").IsExecutiveCard());

            // Counters must exist before ExecutiveUsed can record a use.
            deck.CreateSlotCounters(0);
            deck.ExecutiveUsed("e1");
            Assert.Equal(1, deck.ExecutiveUsedCount());
            // The clone's slot has a null DeckSlotCounters even though counters were made on the
            // original deck.
            Assert.Null(deck.Clone().GetSlot(1).DeckSlotCounters);

            // UpdateCard replaces the stored card that has the same id, so c2's level becomes 20.
            deck.UpdateCard(Card("c2", "leaf", 20));
            Assert.Equal(20, deck.GetStaffCardById("c2").Level);
            // SetPvpLevel sets every card, the executive included, to level 30, overriding the 10
            // and 20 set earlier.
            deck.SetPvpLevel();
            Assert.Equal(new[] { 30, 30, 30 }, deck.GetAllCards().Select(c => c.Level));
        }

        [Fact]
        public void DeckRefusesWhatItCannotHold()
        {
            var deck = new DeckData();
            deck.CreateSlots();
            var red = deck.GetSlot(BmType.Red);
            // Fills the red slot to its limit, so the next add is the one that must fail.
            for (var i = 0; i < DeckSlot.MaxStaffCards; i++)
                red.AddStaffCard(Card("c" + i, "fire"));

            Assert.Throws<ApplicationException>(() => red.AddStaffCard(Card("c9", "fire")));
            // A card without an ability id is refused even by an empty slot.
            Assert.Throws<ApplicationException>(() => deck.GetSlot(BmType.Blue).AddStaffCard(Card("c9", null)));
            // Heart is a BmType that has no deck slot, so looking it up throws.
            Assert.Throws<ApplicationException>(() => deck.GetSlot(BmType.Heart));
            // c1 is a staff card, so removing it as an executive throws instead of being ignored.
            Assert.Throws<ApplicationException>(() => deck.RemoveExecutiveCard("c1"));
            deck.RemoveStaffCard("c1");
            // Removing c1 keeps the other staff cards in their original order.
            Assert.Equal(new[] { "c0", "c2" }, deck.GetStaffCards().Select(c => c.Id));
        }

        [Theory]
        [InlineData(false, StarRating.Three, 71)]
        [InlineData(false, StarRating.Four, 120)]
        [InlineData(false, StarRating.Five, 198)]
        [InlineData(true, StarRating.Five, 17351)]
        public void CardLevelUpCostFollowsItsCurveAndStarRating(bool isGuildCard, StarRating starRating, int cost)
        {
            // Only the star rating is set on the ability, so the cost depends on level, the guild
            // flag and the rating.
            var ability = new CardAbility { StarRating = starRating };
            Assert.Equal(cost, ShopData.GetCardLevelUpCost(10, isGuildCard, ability));
            // The sell price is a quarter of the level-up cost, using integer division: 71 / 4
            // gives 17.
            Assert.Equal(cost / 4, ShopData.GetCardSellPrice(10, isGuildCard, ability));
        }

        [Fact]
        public void EvolveAndBuyCostsComeFromTheirTables()
        {
            // At four stars, level 30 needs an evolve that costs 10, while level 31 needs none and
            // costs 0.
            Assert.True(ShopData.EvolveRequired(StarRating.Four, 30));
            Assert.False(ShopData.EvolveRequired(StarRating.Four, 31));
            Assert.Equal(10, ShopData.GetEvolveCost(StarRating.Four, 30));
            Assert.Equal(0, ShopData.GetEvolveCost(StarRating.Four, 31));
            Assert.Equal(1000000, ShopData.GetCardBuyCost(true, new ExecutiveAbility { StarRating = StarRating.Three }));
            Assert.Equal(60000, ShopData.GetCardBuyCost(true, new CardAbility { StarRating = StarRating.Five }));
            // Assert.Same shows that the gold-shop trade type returns the GoldShop list itself.
            Assert.Same(ShopData.GoldShop, ShopData.ShopItemsForTradeType(TradeType.GoldShop));
            Assert.Equal(4000, ShopDataGuild.GuildMemberShopCost(ShopDataGuild.GuildShopItem.Medal));
        }

        [Fact]
        public void CurrencyQuantitiesAreCountedPerOwnerAndAvailability()
        {
            var items = PlayerItems.Instance;
            items.SetCurrentOwnerId("economy-1");
            // Currency items are added with an owner and an availability, and the counts below
            // filter on both.
            items.Add(new Item(ItemType.Gold, "economy-1", 100, ItemAvailability.Available, null).ToPlayerItem());
            var prize = new Item(ItemType.Gold, "economy-1", 40, ItemAvailability.EventUnClaimed, "ev").ToPlayerItem();
            items.Add(prize);
            items.Add(new Item(ItemType.Gold, "economy-2", 7, ItemAvailability.Available, null).ToPlayerItem());

            // Only the current owner's Available gold counts here. The 40 held under event "ev"
            // and economy-2's 7 are left out.
            Assert.Equal(100, items.GetCurrencyItemQuantity(ItemType.Gold));
            Assert.Equal(40, items.GetCurrencyItemQuantity(ItemType.Gold, ItemAvailability.EventUnClaimed, "ev"));
            Assert.Equal(0, items.GetCurrencyItemQuantity(ItemType.Gold, ItemAvailability.EventUnClaimed, "other"));
            // AsOwner reads another owner's items without changing the current owner, as the
            // repeated count on the next line shows.
            Assert.Equal(7, items.AsOwner("economy-2").GetCurrencyItemQuantity(ItemType.Gold));
            Assert.Equal(100, items.GetCurrencyItemQuantity(ItemType.Gold));

            var spent = new Item(ItemType.Gold, "economy-1", 60, ItemAvailability.Available, null).ToPlayerItem();
            // After both removals, the available gold reads 100 − 40 = 60 and nothing unavailable
            // remains under "ev".
            items.Update(new PlayerItemUpdate(spent, PlayerItemUpdateType.Remove, 40));
            items.Update(new PlayerItemUpdate(prize, PlayerItemUpdateType.Remove, 40));
            Assert.Equal(60, items.GetCurrencyItemQuantity(ItemType.Gold));
            Assert.Empty(items.GetUnavailableCurrencyItems("ev"));
        }

        [Fact]
        public void DynamicCurrenciesOfOneOwnerAreKeptApart()
        {
            var items = PlayerItems.Instance;
            // No current owner is set here. AsOwner picks the owner, and each dynamic currency
            // name is counted separately.
            items.Add(new Item("Shards", "economy-3", 5, ItemAvailability.Available, null).ToPlayerItem());
            items.Add(new Item("Keys", "economy-3", 3, ItemAvailability.Available, null).ToPlayerItem());

            Assert.Equal(5, items.AsOwner("economy-3").GetDynamicCurrencyItemQuantity("Shards"));
            Assert.Equal(3, items.AsOwner("economy-3").GetDynamicCurrencyItemQuantity("Keys"));
        }

        [Fact]
        public void EveryStorePurchaseHasAnAndroidProduct()
        {
            // Walks every purchase type, so a new enum value that lacks an Android mapping to the
            // default product fails here.
            foreach (IapPurchaseType purchase in Enum.GetValues(typeof(IapPurchaseType)))
                Assert.Equal(IapPurchaseMappings.DefaultProductId, IapPurchaseMappings.GetIapAndroidMapping(purchase).ProductId);
            Assert.Equal(50, ShopDataIap.IapPurchaseResults(IapPurchaseType.Gems50).Single().Quantity);
            // IapPurchaseResults returns nothing for Growthpack1, while Gems50 returns a single
            // item of 50.
            Assert.Empty(ShopDataIap.IapPurchaseResults(IapPurchaseType.Growthpack1));
        }
    }
}
