/*
 * Exercises the card features end to end by driving scene controllers and a booted client harness:
 * deck editing and saving, deck scores, inventory filters, slot offers, gacha pulls, battle
 * preparation, server-side deck and trade checks, guild cards, deck creation and game search. UI
 * tests start from Home, which waits until the decks and the shared entity pool have loaded before
 * any scene object is built. Raw-player tests send requests straight to the server and read the
 * matching response, bypassing client managers. Every harness is disposed through using, and most
 * tests end by asserting the harness log is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace GalnoVex.Tests
{
    /// <summary>
    /// Each fact boots its own harness, so tests share no state except static members such as
    /// BattlePreparationScreen.CurrentQuest, PlayerItems.Instance and PlayerPrefs, which each test
    /// that relies on them sets before use.
    /// </summary>
    public class CardsTests
    {
        [Fact]
        public void TheDeckEditorOpenedFromTheInventoryMovesACardIntoAnotherStaffSlotAndSavesIt()
        {
            // Home blocks until decks and the shared pool exist, so the deck read below is never
            // null.
            using var harness = Home();
            var tabs = SceneObjects.Build<ControlHubSharedPanelController>();
            SceneObjects.Wake(tabs);
            // Pressing the cards tab must switch the active scene to CardInventory; RunUntil
            // returns false if it never happens.
            SceneObjects.Press(SceneObjects.Get<Button>(tabs, "cardsButton"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == SceneName.CardInventory.ToString()));
            // The tab panel is rebuilt after the scene switch, so the scale checks below read a
            // panel that woke in the inventory scene.
            tabs = SceneObjects.Build<ControlHubSharedPanelController>();
            SceneObjects.Wake(tabs);
            // The current tab is drawn at 1.1 on x and y while other tabs stay at scale one.
            Assert.Equal(new Vector3(1.1f, 1.1f, 1f), SceneObjects.Get<Button>(tabs, "cardsButton").transform.localScale);
            Assert.Equal(Vector3.one, SceneObjects.Get<Button>(tabs, "megacorpButton").transform.localScale);
            var inventory = SceneObjects.Build<MyCardInventoryController>();
            var editor = SceneObjects.Get<MyDeckEditorController>(inventory, "DeckEditor");
            // The editor starts inactive, so it is only the inventory's DeckEditorButton that
            // opens it and puts the deck's cards into the slots checked below.
            editor.gameObject.SetActive(false);
            var picker = SceneObjects.Build<MyCardSelectorController>(editor.transform);
            // Red uses staff place 0 and blue uses staff place 1; the save check later expects the
            // moved card at blue index 1 because of this.
            MyCardSelector red = Slot(editor, picker, BmType.Red, 0), blue = Slot(editor, picker, BmType.Blue, 1);
            // The sorting helper must be awake before the inventory wakes, since the editor's card
            // lists are built through it.
            SceneObjects.Wake(SceneObjects.Build<MyCardSortingHelper>(), inventory);
            // The first red staff card of the current deck is the one moved across slots.
            ClientCard card = harness.Context.CardManager.CurrentDeck().GetSlot(BmType.Red).Cards[0];

            SceneObjects.Press(SceneObjects.Get<Button>(inventory, "DeckEditorButton"));
            Assert.Equal(card.Id, red.CurrentCard.Id);
            // Pressing a filled slot opens the picker on that card, so RemoveCardButton removes it
            // from red.
            SceneObjects.Press(red.CardDisplayButton);
            SceneObjects.Press(SceneObjects.Get<Button>(picker, "RemoveCardButton"));
            Assert.True(red.IsEmpty());
            // Pressing blue's plus opens the picker on the free cards, and the removed card is the
            // one it selects first.
            SceneObjects.Press(blue.PlusButton);
            Assert.Equal(card.Id, SceneObjects.Get<MyCardDisplay>(picker, "SelectedCardDisplay").ClientCard.Id);
            SceneObjects.Press(SceneObjects.Get<Button>(picker, "AddCardButton"));
            Assert.Equal(card.Id, blue.CurrentCard.Id);
            SceneObjects.Press(SceneObjects.Get<Button>(editor, "SaveButton"));

            // The "Updated" popup is the sign that the server accepted the save, and the deck is
            // read again only after it appears.
            Assert.True(harness.RunUntil(() => SceneObjects.Popup("Updated") != null));
            DeckData saved = harness.Context.CardManager.CurrentDeck();
            // Red now has no staff cards, and blue keeps its own card at index 0 with the moved
            // card at index 1.
            Assert.Empty(saved.GetSlot(BmType.Red).Cards);
            Assert.Equal(card.Id, saved.GetSlot(BmType.Blue).Cards[1].Id);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheDeckEditorAndTheBattlePreparationShowTheDeckScoreOfTheStaticDataWeights()
        {
            using var harness = Home();
            var inventory = SceneObjects.Build<MyCardInventoryController>();
            var editor = SceneObjects.Get<MyDeckEditorController>(inventory, "DeckEditor");
            // The editor is kept inactive until DeckEditorButton opens it, as in the first test.
            editor.gameObject.SetActive(false);
            SceneObjects.Wake(SceneObjects.Build<MyCardSortingHelper>(), inventory);
            SceneObjects.Press(SceneObjects.Get<Button>(inventory, "DeckEditorButton"));
            // CurrentQuest is static and must be set before the preparation screen wakes, since
            // the screen reads it during wake.
            BattlePreparationScreen.CurrentQuest = StaticData.GetQuestByName("B1-C1-Z1-2");
            var preparation = SceneObjects.Build<BattlePreparationScreen>();
            SceneObjects.Wake(preparation);

            // Five level-1 staff cards: health 5 x 100, damage 5 x 10 and budget 5 x 10, each weighed 1.
            Assert.Equal("(600)", SceneObjects.Get<Text>(SceneObjects.Get<MyDeckStatsDisplay>(editor, "DeckStatsDisplay"), "DeckScoreText").text);
            var deck = SceneObjects.Get<BattlePreparationDeckItem>(SceneObjects.Get<DeckSelectionController>(preparation, "deckSelection"), "deckItem");
            Assert.True(harness.RunUntil(() => SceneObjects.Get<Text>(deck, "scoreText").text == "600"));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheInventoryFiltersTheCardsShownAndAPressedCardShowsItsDetails()
        {
            using var harness = Home();
            var details = SceneObjects.Build<CardInfoPopupController>();
            var inventory = SceneObjects.Build<MyCardInventoryController>();
            // Only the inventory's card list is used here, so the deck editor stays inactive.
            SceneObjects.Get<MyDeckEditorController>(inventory, "DeckEditor").gameObject.SetActive(false);
            var filters = SceneObjects.Get<List<InventoryFilterItem>>(SceneObjects.Get<InventoryFilterController>(inventory, "FilterController"), "FilterItems");
            // The first three filter items are given Red, Green and Exec, so filters[i] below
            // refers to these types.
            InventoryFilterType[] types = { InventoryFilterType.Red, InventoryFilterType.Green, InventoryFilterType.Exec };
            for (int i = 0; i < types.Length; i++)
            {
                SceneObjects.Set(filters[i], "FilterType", types[i]);
            }

            SceneObjects.Wake(details, inventory);
            var shown = SceneObjects.Get<List<MyCardDisplay>>(inventory, "CardDisplays");
            // Each shown display is reduced to its ability id, so the assertions compare which
            // cards remain visible.
            Func<string[]> abilities = () => shown.Select(d => d.ClientCard.AbilityId).ToArray();
            // Before any filter the inventory shows all six owned cards.
            Assert.True(harness.RunUntil(() => shown.Count == 6));
            SceneObjects.Press(SceneObjects.Get<Button>(filters[0], "ItemButton"));
            Assert.Equal(new[] { "staff-red-1" }, abilities());
            // Pressing Green after Red shows only the green card, so the earlier filter does not
            // stay in effect.
            SceneObjects.Press(SceneObjects.Get<Button>(filters[1], "ItemButton"));
            Assert.Equal(new[] { "staff-green-1" }, abilities());
            SceneObjects.Press(SceneObjects.Get<Button>(filters[2], "ItemButton"));
            Assert.Equal(new[] { "exec-red-1" }, abilities());
            // The active filter's image uses its OnSprite.
            Assert.Equal(SceneObjects.Get<Image>(filters[2], "ImageComponent").sprite, SceneObjects.Get<Sprite>(filters[2], "OnSprite"));

            // Pressing a shown card opens the info popup with that card's name.
            SceneObjects.Press(shown[0].Button);
            Assert.True(details.IsShowingPopup());
            Assert.Equal("Aidan", SceneObjects.Get<Text>(details, "CardNameText").text);
            // Pressing the active filter again turns it off, and all six cards come back.
            SceneObjects.Press(SceneObjects.Get<Button>(filters[2], "ItemButton"));
            Assert.Equal(6, shown.Count);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheCardsOfferedForASlotLeaveOutTheDeckAndPutTheSlotsColourFirst()
        {
            using var harness = Home();
            var sorting = SceneObjects.Build<MyCardSortingHelper>();
            SceneObjects.Wake(sorting);
            // A new deck with empty slots holds no cards, so every owned staff card may be
            // offered.
            var empty = new DeckData();
            empty.CreateSlots();

            // With Green requested, the green staff card comes first and the other colours follow
            // in the order shown; executive cards are filtered out by IsStaffCard before the
            // comparison.
            Assert.Equal(new[] { "staff-green-1", "staff-red-1", "staff-light-1", "staff-dark-1", "staff-blue-1" },
                sorting.GetAvailableCards(empty, BmType.Green).Where(c => c.IsStaffCard()).Select(c => c.AbilityId));
            // The current deck already holds every owned card, so nothing is left to offer for a
            // slot.
            Assert.Empty(sorting.GetAvailableCards(harness.Context.CardManager.CurrentDeck(), BmType.Green));
        }

        [Fact]
        public void AMultiPullPaidInTicketsRevealsTenCardsAddsTheNewOnesAndTakesItsPrice()
        {
            using var harness = Home();
            // The controller is built with no parent under the name "SharedPanel".
            var gacha = SceneObjects.Build<GachaController>(null, "SharedPanel");
            var results = SceneObjects.Get<List<GachaPullResultDisplay>>(gacha, "PullResultDisplays");
            for (int i = 0; i < results.Count; i++)
            {
                // The rating array has three entries, so this loop assumes at most three result
                // displays; a fourth would throw IndexOutOfRangeException.
                results[i].StarRating = new[] { StarRating.Three, StarRating.Four, StarRating.Five }[i];
                // Each result's animation prefab gets an Animator so that playing its animation
                // has a component to drive.
                SceneObjects.Get<GameObject>(results[i], "AnimationPrefab").AddComponent<Animator>();
            }

            var reveal = SceneObjects.Get<GachaCardDisplayController>(gacha, "GachaCardDisplayController");
            var spin = SceneObjects.Get<Animator>(SceneObjects.Get<GachaCardSpinDisplay>(reveal, "CardSpinDisplay"), "Animator");
            // The spin animator gets a controller with one empty clip, so code that reads its
            // clips finds one.
            spin.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip() } };
            SceneObjects.Wake(gacha);
            // The predicate never holds, so this just lets 0.2 seconds of frames run while the
            // panel finishes waking before gems are read.
            harness.RunUntil(() => false, 0.2f);
            // The gem count is taken after wake, so the later check measures only the pull's cost.
            int gems = PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.Gems);

            SceneObjects.Press(SceneObjects.Get<Button>(SceneObjects.Get<PurchaseItemPanel>(gacha, "MultiItemPullPanel"), "PurchaseButton"));
            // The purchase asks for confirmation in a "USE GEMS?" popup; the pull starts only
            // after its OK button is pressed.
            SceneObjects.Press(SceneObjects.Popup("USE GEMS?").transform.Find("OK").GetComponent<Button>());

            // The reveal counts as finished when ten card displays exist and the controller is no
            // longer processing; the wait allows up to 30.
            Assert.True(harness.RunUntil(() => SceneObjects.Get<IList>(reveal, "GetPanelCardDisplays").Count == 10 && !reveal.IsProcessing(), 30));
            // The multi pull removes exactly 45 gems.
            Assert.Equal(gems - 45, PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.Gems));
            // At least one of the two executive cards must now be owned, which shows that new
            // cards from the pull were added to the collection.
            Assert.Contains(harness.Context.CardManager.OwnedPlayerCards(), c => c.AbilityId == "exec-red-2" || c.AbilityId == "exec-red-3");
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void ASpecialPullMovesItsGachaToTheNextStepWhosePriceIsRefusedWhenThePlayerIsShortOfIt()
        {
            using var harness = Home();
            var trades = harness.Context.TradeManager;
            TradeResponse answer = null;
            // The handler keeps the latest response, and pull clears it before each request so
            // RunUntil waits for a new answer.
            trades.OnGachaResponse += response => answer = response;
            // The test uses the first gacha with exactly two steps; First throws if none exists.
            GachaView special = GachaView.GachaViews().First(view => view.GachaSteps().Count == 2);
            Func<TradeResponse> pull = () =>
            {
                answer = null;
                trades.GachaPurchase(special.MultiPull.Id, CurrencyPricePref.UseTickets);
                Assert.True(harness.RunUntil(() => answer != null));
                return answer;
            };

            Assert.Equal(TradeResult.Success, pull().TradeResult);
            // After a successful pull the gacha's step index moves from 0 to 1.
            Assert.Equal(1, harness.Context.EntityManager.GetSystemPool(GameInstalls.Current.Id).GachaSystem.GetCurrentGachaStepIndex(special.MultiPull.Id));
            // Ten gems are left after the first pull, which is not enough for the price of step 1.
            Assert.Equal(10, PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.Gems));
            int cards = harness.Context.CardManager.OwnedPlayerCards().Count;
            // Card count and gems are recorded first, so the refused pull can be shown to have
            // changed neither.
            TradeResponse refused = pull();
            Assert.Equal(TradeResult.Fail, refused.TradeResult);
            Assert.Equal("Not enough Gems", refused.Error);
            Assert.Equal(cards, harness.Context.CardManager.OwnedPlayerCards().Count);
            Assert.Equal(10, PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.Gems));
        }

        [Fact]
        public void TheBattlePreparationShowsTheWavesAndTheDecksAndTakesAPartyOfThreeAtMost()
        {
            using var harness = Home();
            var cards = harness.Context.CardManager;
            // The second deck is created with empty slots and added straight to the server state,
            // then GetDecks loads it into the client.
            var second = new DeckData { Id = "second", Name = "Second" };
            second.CreateSlots();
            harness.Server.State.Players[GameInstalls.Current.Id].Decks.Add(second);
            cards.GetDecks();
            Assert.True(harness.RunUntil(() => cards.DeckDatas.Count == 2));
            BattlePreparationScreen.CurrentQuest = StaticData.GetQuestByName("B1-C1-Z1-2");
            var screen = SceneObjects.Build<BattlePreparationScreen>();
            var party = SceneObjects.Build<BattlePreparationPartySelection>();
            // Screen and party selection wake together; the short run after it lets the screen
            // fill its panels.
            SceneObjects.Wake(screen, party);
            harness.RunUntil(() => false, 0.1f);

            // Quest B1-C1-Z1-2 is named "First Day" and has one active enemy item.
            Assert.Equal("First Day", SceneObjects.Get<Text>(screen, "nameOfBattleText").text);
            Assert.Equal(1, SceneObjects.Get<IList>(SceneObjects.Get<BattlePreparationEnemyPanel>(screen, "enemyPanel"), "activeItems").Count);
            var decks = SceneObjects.Get<DeckSelectionController>(screen, "deckSelection");
            // SelectedDeckId is a non-public instance property, so it is read by reflection on
            // every call.
            Func<string> selected = () => (string)typeof(GameManager).GetProperty("SelectedDeckId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(harness.Context.GameManager);
            // The screen starts on the current deck.
            Assert.Equal(cards.CurrentDeckId, selected());
            // Moving right selects the second deck, shows its name, and hides the right button
            // because no later deck exists.
            SceneObjects.Press(SceneObjects.Get<Button>(decks, "rightSelectorButton"));
            Assert.Equal("second", selected());
            Assert.Equal("Second", SceneObjects.Get<Text>(SceneObjects.Get<BattlePreparationDeckItem>(decks, "deckItem"), "nameText").text);
            Assert.False(SceneObjects.Get<Button>(decks, "rightSelectorButton").gameObject.activeSelf);

            // Players P1 to P4 get nicknames "Player 4" to "Player 1", so P4 is "Player 1" and P1
            // is "Player 4".
            var players = Enumerable.Range(1, 4).Select(i => new GameInstall { ShortId = "P" + i, Nickname = "Player " + (5 - i), Level = i }).ToList();
            // The first two are passed as one list and the other two as another, yet the items
            // below show all four sorted by nickname.
            party.PopulatePartyList(players.Take(2).ToList(), players.Skip(2).ToList());
            var items = SceneObjects.Get<List<BattlePreparationPartyItem>>(party, "activeItems");
            Assert.Equal(new[] { "Player 1", "Player 2", "Player 3", "Player 4" }, items.Select(i => i.Name));
            // Pressing all four in list order selects P4, P3 and P2; the fourth press, for P1, is
            // refused once three are chosen.
            items.ToList().ForEach(i => SceneObjects.Press(SceneObjects.Get<Button>(i, "itemButton")));
            Assert.Equal(new[] { "P4", "P3", "P2" }, party.GetSelectedFriends().Select(i => i.ShortId));
            Assert.Equal("3/3", SceneObjects.Get<Text>(party, "countText").text);
            // Pressing items[0], which is P4, removes it from the selection and the count drops to
            // 2/3.
            SceneObjects.Press(SceneObjects.Get<Button>(items[0], "itemButton"));
            Assert.Equal("2/3", SceneObjects.Get<Text>(party, "countText").text);
            Assert.True(SceneObjects.Get<GameObject>(party, "inactiveObject").activeSelf);
            var partyTypes = SceneObjects.Get<List<RadioButton>>(SceneObjects.Get<BattlePreparationPartyTypeSelector>(party, "radioButtonSelector"), "RadioButtons");
            // Choosing the third radio button sets the party type to CustomParty and hides the
            // inactive object.
            SceneObjects.Press(SceneObjects.Get<Button>(partyTypes[2], "Button"));
            Assert.Equal(BattlePreparationPartyType.CustomParty, party.GetPartyType());
            Assert.False(SceneObjects.Get<GameObject>(party, "inactiveObject").activeSelf);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheServerKeepsADeckWhoseUpdateHoldsAnotherPlayersCardAnExecutiveAsStaffOrTooManyStaff()
        {
            // This test uses raw players only, so each request goes straight to the server and its
            // reply is read with Receive.
            using var harness = ClientHarness.Boot();
            RawPlayer player = harness.AddRawPlayer(), other = harness.AddRawPlayer();
            // Each player's first deck comes from a GetDecks request; foreign belongs to the other
            // player.
            DeckData deck = Decks(player)[0], foreign = Decks(other)[0];
            // update sends the changed deck and returns the deck the server answers with, which
            // may differ from what was sent.
            Func<DeckData, DeckData> update = changed =>
            {
                player.Send(new CardRequest(CardRequestType.UpdateDeck) { DeckUpdate = new DeckUpdate { DeckData = changed } });
                return player.Receive(BmMessageType.CardResponse).CardResponse.DeckData;
            };
            // edit changes a clone, so each request starts from the player's original deck and not
            // from an earlier edit.
            Func<Action<DeckData>, DeckData> edit = change =>
            {
                DeckData changed = deck.Clone();
                change(changed);
                return changed;
            };

            // Adding the other player's red card is not kept: the red slot returned holds nothing
            // after its first card.
            Assert.Empty(update(edit(d => d.GetSlot(BmType.Red).Cards.Add(foreign.GetSlot(BmType.Red).Cards[0]))).GetSlot(BmType.Red).Cards.Skip(1));
            // Moving the red executive into the staff list and clearing it is not kept, so the
            // returned slot still has an executive.
            Assert.NotNull(update(edit(d =>
            {
                DeckSlot red = d.GetSlot(BmType.Red);
                red.Cards.Add(red.ExecutiveCard);
                red.ExecutiveCard = null;
            })).GetSlot(BmType.Red).ExecutiveCard);
            // Adding every other staff card to blue is not kept, and blue still holds only its own
            // card.
            Assert.Single(update(edit(d => d.GetSlot(BmType.Blue).Cards.AddRange(d.GetStaffCards().Where(c => c.AbilityId != "staff-blue-1")))).GetSlot(BmType.Blue).Cards);
            // Moving the red staff card into blue is valid, so the server keeps it, with blue's
            // own card first.
            DeckData moved = update(edit(d =>
            {
                d.GetSlot(BmType.Blue).Cards.AddRange(d.GetSlot(BmType.Red).Cards);
                d.GetSlot(BmType.Red).Cards.Clear();
            }));
            Assert.Equal(new[] { "staff-blue-1", "staff-red-1" }, moved.GetSlot(BmType.Blue).Cards.Select(c => c.AbilityId));
            // A new GetDecks returns the same card ids in the same order, so the accepted update
            // was saved.
            Assert.Equal(moved.GetAllCards().Select(c => c.Id), Decks(player)[0].GetAllCards().Select(c => c.Id));
        }

        [Fact]
        public void CardsEvolveAtTheirEvolveLevelForPlaquesAndSellForGoldOutsideADeck()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer raw = harness.AddRawPlayer();
            // The server's player record is changed directly to set the card level and the items.
            GameServer.Player player = harness.Server.State.Players[raw.Install.Id];
            ClientCard executive = player.Cards.First(c => c.AbilityId == "exec-red-1");
            // trade sends one card as the buyer's item for the given trade type and returns the
            // server's response.
            Func<TradeType, ClientCard, TradeResponse> trade = (type, card) =>
            {
                raw.Send(new TradeRequest { Trade = { TradeType = type, BuyerItems = new TradeItems { PlayerCards = { card } } } });
                return raw.Receive(BmMessageType.TradeResponse).TradeResponse;
            };

            // At its starting level the executive cannot evolve.
            Assert.Equal("No card to evolve", trade(TradeType.EvolveCard, executive).Error);
            // At level 20 the card can evolve, and the next refusal is about the missing plaques.
            executive.Level = 20;
            Assert.Equal("Not enough Plaque", trade(TradeType.EvolveCard, executive).Error);
            // The player gets five available plaques; Single later proves this is the only plaque
            // item.
            player.Data.Items.Add(new Item(ItemType.Plaque, raw.Install.Id, 5, ItemAvailability.Available, null));
            // The evolved card comes back at level 21.
            Assert.Equal(21, trade(TradeType.EvolveCard, executive).Trade.SellerItems.PlayerCards[0].Level);
            // All five plaques are spent, so the evolve costs five here.
            Assert.Equal(0, player.Data.Items.Single(i => i.ItemType == ItemType.Plaque).Quantity);
            // The executive sits in a deck, so it cannot be sold.
            Assert.Equal("Cards not sellable", trade(TradeType.SellCard, executive).Error);

            // Gacha 3 is pulled with tickets.
            raw.Send(new TradeRequest { Trade = { TradeType = TradeType.Gacha, GachaRequest = new GachaRequest(GachaRequestType.Purchase, 3) { CurrencyPricePref = CurrencyPricePref.UseTickets } } });
            GachaResult pull = raw.Receive(BmMessageType.TradeResponse).TradeResponse.Trade.GachaResponse.GachaResult;
            Assert.Equal(10, pull.RollResults.Count);
            // One item is granted for each roll, with ids in the same order.
            Assert.Equal(pull.RollResults.Select(r => r.Id), pull.ItemsGranted.Select(g => g.PlayerItemDefId));
            ClientCard pulled = pull.ItemsGranted.First(g => g.PlayerItemType == PlayerItemType.Card).ClientCard;
            // Single requires exactly one available gold item; its quantity is read before the
            // sale.
            Item purse = player.Data.Items.Single(i => i.ItemType == ItemType.Gold && i.ItemAvailability == ItemAvailability.Available);
            int gold = purse.Quantity;
            // The pulled card sells for 35 gold, which is added to that same item, and the card
            // leaves the player's collection.
            Assert.Equal(35, trade(TradeType.SellCard, pulled).Trade.SellerItems.Items[0].Quantity);
            Assert.Equal(gold + 35, purse.Quantity);
            Assert.DoesNotContain(player.Cards, c => c.Id == pulled.Id);
        }

        [Fact]
        public void AGuildCardIsBoughtFromTheGuildsFundsAtItsPriceOnceAndRefusedInTheNpcGuildWhichHasNone()
        {
            using var harness = ClientHarness.Boot();
            TradeResponse answer = null;
            // The handler keeps the latest response; buy clears it so each wait sees a fresh
            // answer.
            harness.Context.TradeManager.OnGuildCardBought += response => answer = response;
            Func<TradeResponse> buy = () =>
            {
                answer = null;
                // Each call sends a new card id, so the third purchase is refused because of the
                // ability, not a repeated id.
                harness.Context.TradeManager.BuyGuildCard(new ClientCard { Id = Guid.NewGuid().ToString(), AbilityId = "guild-green-5", OwnerId = GameInstalls.Current.GuildId });
                Assert.True(harness.RunUntil(() => answer != null));
                return answer;
            };

            // Before a guild is created the player has no guild funds, so the first purchase
            // fails.
            Assert.Equal((TradeResult.Fail, "Not enough GuildFunds"), (buy().TradeResult, answer.Error));
            GuildManager guilds = harness.Context.GuildManager;
            guilds.Create("Swing Shift", string.Empty);
            // The guild counts as ready once its GuildFunds item is present.
            Assert.True(harness.RunUntil(() => guilds.GetPlayerGuildItem(ItemType.GuildFunds) != null));
            ClientCard bought = buy().Trade.SellerItems.PlayerCards.Single();
            // Mint has five stars: 60,000 of the new guild's 100,000.
            Assert.Equal(40000, guilds.GetPlayerGuildItem(ItemType.GuildFunds).Quantity);
            // The bought card has the requested ability and is the only guild card the client now
            // owns.
            Assert.Equal(("guild-green-5", bought.Id), (bought.AbilityId, Assert.Single(harness.Context.CardManager.OwnedGuildCards()).Id));
            // A second card with the same ability is refused because the guild already has it.
            Assert.Equal("The guild has this card", buy().Error);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void ANewDeckIsCreatedEmptyUnderItsNameAndListedWithThePlayersDecks()
        {
            using var harness = ClientHarness.Boot();
            CardManager cards = harness.Context.CardManager;
            CardResponse created = null;
            bool listed = false;
            cards.OnCreateDeck += response => created = response;
            // listed becomes true only for a deck update that arrives after the create response.
            cards.OnDecksUpdated += () => listed = created != null;
            cards.CreateDeck("Night Deck");
            Assert.True(harness.RunUntil(() => created != null));
            Assert.Equal("Night Deck", created.DeckData.Name);
            // The new deck has the given name and holds no cards.
            Assert.Empty(created.DeckData.GetAllCards());

            cards.GetDecks();
            Assert.True(harness.RunUntil(() => listed));
            // The new deck is listed after the existing "Deck 1" and keeps the id from the create
            // response.
            Assert.Equal(new[] { "Deck 1", "Night Deck" }, cards.DeckDatas.Select(d => d.Name));
            Assert.Equal(created.DeckData.Id, cards.DeckDatas[1].Id);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheGroupFinderSearchesForBattlesEverySecondAndQuickJoinsABattleOfTheOpenZones()
        {
            using var harness = Home();
            // As the zone's story does once read through: its battle opens.
            harness.Context.QuestManager.CompleteClientConfirmObjective("B1-C1-Z1-1");
            var finder = SceneObjects.Build<GroupFinderController>();
            int answers = 0;
            // Counting responses shows the finder keeps searching after its first request.
            harness.Context.PlayerDataManager.OnGameSearch += games => answers++;
            SceneObjects.Wake(finder);

            // Two search answers arriving shows the search repeats; quick join is then enabled and
            // loading is hidden although no battle is listed.
            Assert.True(harness.RunUntil(() => answers == 2));
            Assert.True(SceneObjects.Get<Button>(finder, "QuickJoinButton").interactable);
            Assert.False(SceneObjects.Get<GameObject>(finder, "LoadingPanel").activeSelf);
            Assert.Empty(SceneObjects.Get<IList>(finder, "Battles"));

            // Quick join: the battle scene's controller sends the join with the open zones.
            JoinGameResponse joined = null;
            harness.Context.GameManager.onGameJoinResponse += response => joined = response;
            // Pressing the button does not send the join, so JoinGame is called directly.
            SceneObjects.Get<Button>(finder, "QuickJoinButton").onClick.Invoke();
            harness.Context.GameManager.JoinGame();
            // The join is complete once the client game exists; it is the battle opened by the
            // objective above.
            Assert.True(harness.RunUntil(() => harness.Context.ClientGame != null));
            Assert.Equal(GameFlowStatus.Success, joined.Status);
            Assert.Equal("B1-C1-Z1-2", harness.Context.ClientGame.Name);
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void AGameSearchListsTheBattlesOfItsTypeThatAreStillOpen()
        {
            using var harness = ClientHarness.Boot();
            RawPlayer host = harness.AddRawPlayer(), second = harness.AddRawPlayer();
            List<GameMeta> found = null;
            harness.Context.PlayerDataManager.OnGameSearch += games => found = games;
            // search clears found before each request, so RunUntil waits for that request's
            // answer.
            Func<GameType, List<GameMeta>> search = type =>
            {
                found = null;
                harness.Context.PlayerDataManager.GameSearch(new GameSearchSpec { GameType = type });
                Assert.True(harness.RunUntil(() => found != null));
                return found;
            };
            host.Send(new JoinGameRequest { GameType = GameType.Pvp, JoinGameStage = JoinGameStage.Join });
            // The host's join opens a PvP game, and its id is kept for the search check.
            long id = host.Receive(BmMessageType.JoinGameResponse).JoinGameResponse.GameId;

            GameMeta open = Assert.Single(search(GameType.Pvp));
            Assert.Equal(id, open.GameId);
            // The listed game has the host as the first player of its first team.
            Assert.Equal(host.Install.ShortId, open.TeamsMeta.Teams[0].Players[0].ShortId);
            // The search filters by game type, so no PvE games are found.
            Assert.Empty(search(GameType.Pve));
            // After a second player joins, the game is no longer among the open PvP games.
            second.Send(new JoinGameRequest { GameType = GameType.Pvp, JoinGameStage = JoinGameStage.Join });
            second.Receive(BmMessageType.JoinGameResponse);
            Assert.Empty(search(GameType.Pvp));
        }

        private static List<DeckData> Decks(RawPlayer player)
        {
            // The server answers a GetDecks request with the player's decks.
            player.Send(new CardRequest(CardRequestType.GetDecks));
            return player.Receive(BmMessageType.CardResponse).CardResponse.DeckDatas;
        }

        private static ClientHarness Home()
        {
            // The caller owns the returned harness and must dispose it.
            var harness = ClientHarness.Boot();
            // Tests read decks and the shared entity pool right away, so both must have loaded
            // first.
            Assert.True(harness.RunUntil(() => harness.Context.CardManager.DeckDatas != null && harness.Context.EntityManager.HasSharedEntityPool(GameInstalls.Current.Id)));
            // The skip key is set before the tutorial controller wakes, even though ForcedShow is
            // set as well.
            PlayerPrefs.SetInt(MenuTutorialController.SkippedMenuTutorialKey, 1);
            var tutorials = SceneObjects.Build<MenuTutorialController>();
            tutorials.ForcedShow = true;
            SceneObjects.Wake(tutorials);
            SceneObjects.Art();
            return harness;
        }

        /// <summary>
        /// One staff place of a colour's slot in the deck editor, opening the card selector.
        /// </summary>
        private static MyCardSelector Slot(MyDeckEditorController editor, MyCardSelectorController picker, BmType colour, int place)
        {
            // The slot is built under the editor, so it is part of the editor's hierarchy.
            var slot = SceneObjects.Build<MyCardSelector>(editor.transform, "CardSelectorController");
            slot.CardSelectorController = picker;
            slot.SlotBmType = colour;
            // The slot index comes from the DeckData.BmTypeToSlot colour map, so it matches the
            // slot that DeckData uses for that colour.
            slot.SlotIndex = DeckData.BmTypeToSlot[colour];
            slot.StaffCardIndex = place;
            // The plus image gets an Animator so that animating it on the empty slot has a
            // component.
            slot.PlusImage.gameObject.AddComponent<Animator>();
            // The slot is activated here while the editor itself stays inactive until it is
            // opened.
            slot.gameObject.SetActive(true);
            return slot;
        }
    }
}
