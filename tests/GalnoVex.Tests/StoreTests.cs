/*
 * Drives the store UI, the gem purchases and the mailbox against the harness server, pressing
 * buttons and then waiting with RunUntil. Store builds an IapManager and wires its private
 * promotional panel table through reflection, then waits until the manager is initialized.
 * StorePanel loads the Iap scene on top of Home and returns the panel shown on its canvas. Setting
 * UnityPurchasing.PayPurchasesForTests to true makes later purchases complete as paid.
 * AssertNothingGranted reloads player data and checks that the gems held on the client and on the
 * server still match the count taken before buying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GalnoVex.Iap;
using MeldaRa;
using MeldaRa.Iap;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// The in-app store: the catalog's offers listed on the store panel and bought through the
    /// stand-in store, which leaves a purchase unpaid unless a test pays it; the server verifies
    /// no receipt, so a paid purchase's invoice is refused and grants nothing. Beside it, what the
    /// player buys with gems (gold, event tickets) and the mailbox where unclaimed items wait.
    /// </summary>
    public class StoreTests
    {
        [Fact]
        public void AnOfferTheStoreLeavesUnpaidSendsNoInvoiceAndOneItPaysIsRefusedByTheServerGrantingNothing()
        {
            using var harness = ClientHarness.Boot();
            IapManager store = Store(harness);
            var invoices = new List<TradeResponse>();
            // Invoice answers are collected through the TradeManager event, so the test can tell
            // that none came for the unpaid purchase.
            harness.Context.TradeManager.OnInvoiceResponse += invoices.Add;
            IapPanelController panel = StorePanel(harness);
            IapListedItem[] rows = panel.GetComponentsInChildren<IapListedItem>();
            // The rows follow the catalog order, and the name text shows the product id.
            Assert.Equal(new[] { "galnovex.gems50", "galnovex.welcomepack" }, rows.Select(r => Get<Text>(r, "ItemNameText").text));
            Assert.Equal("A handful of gems", Get<Text>(rows[0], "ExtraItemInfoText").text);
            // The gem count is taken before any purchase so that AssertNothingGranted has a value
            // to compare against.
            int gems = harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems);

            Button buy = Get<Button>(rows[0], "ButtonComponent");
            buy.OnPointerClick(null);
            // The loading panel shows right after the click and must hide again once the store has
            // finished with the unpaid purchase.
            Assert.True(Get<RectTransform>(panel, "LoadingPanel").gameObject.activeSelf);
            Assert.True(harness.RunUntil(() => !Get<RectTransform>(panel, "LoadingPanel").gameObject.activeSelf));
            // This wait is not asserted. It gives any invoice half a second to arrive, so the
            // Empty check that follows proves none was sent.
            harness.RunUntil(() => invoices.Count > 0, 0.5f);
            Assert.Empty(invoices);

            UnityPurchasing.PayPurchasesForTests = true;
            // From here purchases complete as paid, so this second click must produce exactly one
            // invoice.
            buy.OnPointerClick(null);
            Assert.True(harness.RunUntil(() => invoices.Count == 1));
            IapProductInvoice invoice = invoices[0].Trade.IapProductInvoice;
            // The server refuses the invoice as ReceiptValidationFailed. The invoice itself
            // carries the product, a store type, local verification false, and the transaction id
            // the store gave the product.
            Assert.Equal((TradeResult.Fail, ProcessIapInvoiceResponseType.ReceiptValidationFailed), (invoices[0].TradeResult, invoices[0].ProcessIapInvoiceResponseType));
            Assert.Equal(("galnovex.gems50", IapPurchaseStoreType.OtherApplePurchaseMethod, false), (invoice.ProductId, invoice.IapPurchaseStoreType, invoice.PassedLocalVerification));
            Assert.Equal(store.GetUnityProductById("galnovex.gems50").transactionID, invoice.TransactionId);
            AssertNothingGranted(harness, gems);
        }

        [Fact]
        public void TheWelcomePackBoughtWithIapValidationForcedOffGoesAsADebugInvoiceAndIsRefused()
        {
            // Build is used instead of Boot so that the dev panel toggle takes effect before
            // StartScene.Boot runs.
            using var harness = ClientHarness.Build();
            // The dev panel's "Iap Validation" button, pressed before play.
            UnityEngine.Object.FindObjectOfType<DevClientUI>().ToggleIapValidation();
            Assert.True(Example.StartScene.Boot());
            Store(harness);
            TradeResponse refused = null;
            harness.Context.TradeManager.OnInvoiceResponse += response => refused = response;
            IapPanelController panel = StorePanel(harness);
            int gems = harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems);

            // Row 1 is the welcome pack in the listed order. Clicking it opens WelcomePackPanel
            // instead of buying at once, and the purchase is made through that panel's own button.
            Get<Button>(panel.GetComponentsInChildren<IapListedItem>()[1], "ButtonComponent").OnPointerClick(null);
            var welcome = UnityEngine.Object.FindObjectOfType<WelcomePackPanel>();
            Assert.NotNull(welcome);
            UnityPurchasing.PayPurchasesForTests = true;
            Get<Button>(welcome, "BuyButton").OnPointerClick(null);
            Assert.True(harness.RunUntil(() => refused != null));
            // With validation forced off the invoice goes as the Debug store type, but the server
            // still answers Fail.
            Assert.Equal(IapPurchaseStoreType.Debug, refused.Trade.IapProductInvoice.IapPurchaseStoreType);
            Assert.Equal(TradeResult.Fail, refused.TradeResult);
            // Unity's null equality shows that the welcome panel was destroyed once the answer
            // arrived.
            Assert.True(welcome == null);
            AssertNothingGranted(harness, gems);
        }

        [Fact]
        public void AnOfferIsListedFromItsLevelUntilTheItemsItGrantsReachItsLimitButAOneTimePromoByItsListingAlone()
        {
            using var harness = ClientHarness.Boot();
            IapManager store = Store(harness);
            Assert.Equal(new[] { "galnovex.gems50", "galnovex.welcomepack" }, store.GetAllAvailableProducts().Select(p => p.id));
            // At the install's starting level no offer opens at level 5.
            Assert.Null(store.ProductOpenedAtThisLevel(5));

            GameInstalls.Current.Level = 5;
            // Once the install's level reaches 5, the growth pack opens at that level.
            Assert.Equal("galnovex.growthpack1", store.ProductOpenedAtThisLevel(5).definition.id);
            // One bundle owned: the growth pack, one a player, is bought; the welcome pack is not asked.
            harness.Context.CheatManager.GrantItem(new Item(ItemType.Bundle, 1));
            // Player data is requested again so that the client sees the bundle just granted.
            harness.Context.PlayerDataManager.GetPlayerData();
            Assert.True(harness.RunUntil(() => harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Bundle) == 1));
            // With one bundle owned, the growth pack stays out of the available list, and the
            // welcome pack and gems are still listed.
            Assert.Equal(new[] { "galnovex.gems50", "galnovex.welcomepack" }, store.GetAllAvailableProducts().Select(p => p.id));
            Assert.False(store.IsItemAvailable("galnovex.unknown"));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheInboxOpensTheMailboxWhoseRowsClaimTheWelcomeGiftIntoThePurseOnceAndTheBadgeCountsWhatIsLeft()
        {
            using var harness = ClientHarness.Boot();
            Store(harness);
            Art();
            PlayerPrefs.SetInt(MenuTutorialController.SkippedMenuTutorialKey, 1);
            Wake(Set(Build<MenuTutorialController>(), "ForcedShow", true));
            var home = Build<ControlHubHomeController>();
            Get<Button>(home, "AvatarProfileButton").gameObject.AddComponent<Image>();
            Image badge = Get<Image>(home, "InboxNotifications");
            Text count = Child<Text>(badge, "NotificationText");
            Wake(home);
            // The badge counts the two welcome gifts waiting in the mailbox.
            Assert.Equal("2", count.text);
            PlayerDataManager data = harness.Context.PlayerDataManager;
            int gold = data.GetItemQuantity(ItemType.Gold), gems = data.GetItemQuantity(ItemType.Gems);

            Press(Get<Button>(home, "inboxButton"));
            Assert.True(harness.RunUntil(() => SceneManager.GetActiveScene().name == "Mailbox"));
            var mailbox = Build<MailboxController>();
            // The row template is deactivated so that GetComponentsInChildren, which skips
            // inactive objects, does not count it as a row.
            Get<MailboxItem>(mailbox, "MailboxItemPrefab").gameObject.SetActive(false);
            Wake(mailbox);
            MailboxItem[] rows = mailbox.GetComponentsInChildren<MailboxItem>();
            Assert.Equal(new[] { "Gold x 500", "Gems x 10" }, rows.Select(r => Get<Text>(r, "BodyText").text));

            // Pressed twice before the answer: the second claim finds nothing left to claim.
            Press(Get<Button>(rows[0], "CollectButton"));
            Press(Get<Button>(rows[0], "CollectButton"));
            Assert.True(harness.RunUntil(() => Popup("Failed") != null));
            Assert.Equal("Nothing to claim", Popup("Failed").transform.Find("Message").GetComponent<Text>().text);
            // Gold rose by 500 only once despite the two presses, and the badge fell from 2 to 1.
            Assert.Equal((gold + 500, "1"), (data.GetItemQuantity(ItemType.Gold), count.text));
            // The claimed row is removed from the list.
            Assert.Single(mailbox.GetComponentsInChildren<MailboxItem>());

            Press(Get<Button>(rows[1], "CollectButton"));
            // The badge hides once nothing is left to claim.
            Assert.True(harness.RunUntil(() => !badge.gameObject.activeSelf));
            Assert.Equal(gems + 10, data.GetItemQuantity(ItemType.Gems));
            Assert.Empty(mailbox.GetComponentsInChildren<MailboxItem>());
            // The server's gems, summed over all of the player's gem entries, match the client's
            // count after the claim.
            Assert.Equal(gems + 10, harness.Server.State.Players[GameInstalls.Current.Id].Data.Items.Where(i => i.ItemType == ItemType.Gems).Sum(i => i.Quantity));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheGoldShopSellsGoldForGemsAndTheServerRefusesAnOfferThePlayerCannotPay()
        {
            using var harness = ClientHarness.Boot();
            PlayerDataManager data = harness.Context.PlayerDataManager;
            harness.Context.CheatManager.GrantItem(new Item(ItemType.Gems, 100));
            data.GetPlayerData();
            // 150 is the starting 50 gems plus the 100 granted.
            Assert.True(harness.RunUntil(() => data.GetItemQuantity(ItemType.Gems) == 150));
            int gold = data.GetItemQuantity(ItemType.Gold);
            bool loaded = false;
            // The shop scene loads on top of Home, and the callback marks when it is ready.
            SceneLoader.Instance.LoadScene(SceneName.GoldShop, LoadSceneMode.Additive, scene => loaded = true);
            Assert.True(harness.RunUntil(() => loaded));
            var shop = Build<GoldShopController>();
            // As with the mailbox, the row template is hidden so that only real rows are found.
            Get<GoldShopItemDisplay>(shop, "GoldShopItemPrefab").gameObject.SetActive(false);
            Wake(shop);
            GoldShopItemDisplay[] rows = shop.GetComponentsInChildren<GoldShopItemDisplay>();
            // Each row shows gold and its gem price, both with thousands separators.
            Assert.Equal(new[] { "25,000:100", "100,000:350", "500,000:1,600", "1,000,000:3,000" }, rows.Select(r => Get<Text>(r, "GoldText").text + ":" + Get<Text>(r, "PriceText").text));
            // Presses Buy, confirms the popup, then waits for a popup titled with the expected
            // answer.
            Action<int, string> buy = (row, answer) =>
            {
                Press(Get<Button>(rows[row], "BuyButton"));
                Press(Popup("Are you sure?").transform.Find("OK").GetComponent<Button>());
                Assert.True(harness.RunUntil(() => Popup(answer) != null));
            };

            buy(0, "SUCCESS");
            // 25,000 gold for 100 gems takes the player from 150 to 50 gems.
            Assert.Equal((gold + 25000, 50), (data.GetItemQuantity(ItemType.Gold), data.GetItemQuantity(ItemType.Gems)));
            // On the server the bought gold sits in a single available gold entry holding the new
            // total.
            Assert.Equal(gold + 25000, harness.Server.State.Players[GameInstalls.Current.Id].Data.Items.Single(i => i.ItemType == ItemType.Gold && i.ItemAvailability == ItemAvailability.Available).Quantity);
            // A second buy at 100 gems with only 50 left is refused, and neither balance changes.
            buy(0, "Failed");
            Assert.Equal("Not enough Gems", Popup("Failed").transform.Find("Message").GetComponent<Text>().text);
            Assert.Equal((gold + 25000, 50), (data.GetItemQuantity(ItemType.Gold), data.GetItemQuantity(ItemType.Gems)));
            Assert.Empty(harness.Log);
        }

        [Fact]
        public void TheEventTicketsAreRefilledToTheirLimitForTheSettingsGemPriceAndRefusedWhenGemsAreShort()
        {
            using var harness = ClientHarness.Boot();
            var answers = new List<TradeResponse>();
            harness.Context.TradeManager.OnBoughtPlayerItem += answers.Add;
            // Returns the newest answer. The list is cleared before the later calls, so the wait
            // there only ends on a fresh answer.
            Func<TradeResponse> refill = () =>
            {
                harness.Context.TradeManager.PurchaseEventTickets();
                Assert.True(harness.RunUntil(() => answers.Count > 0));
                return answers[answers.Count - 1];
            };
            // The tickets the server holds, as battles played would leave them (a new player's are full).
            Action<int> left = tickets =>
            {
                lock (harness.Server.State)
                {
                    // Writes the ticket count straight into the server's player data, under the
                    // same State lock the server uses.
                    harness.Server.State.Players[GameInstalls.Current.Id].Data.Items.Single(i => i.ItemType == ItemType.EventTicket).Quantity = tickets;
                }
            };
            PlayerDataManager data = harness.Context.PlayerDataManager;

            left(0);
            // From 0 tickets the server sells 5, refilling up to the limit.
            Assert.Equal(5, refill().Trade.SellerItems.Items.Single(i => i.ItemType == ItemType.EventTicket).Quantity);
            Assert.Equal((Defaults.MaxTicketQuantity, 50 - Defaults.EventTicketRefreshGemCost), (data.GetItemQuantity(ItemType.EventTicket), data.GetItemQuantity(ItemType.Gems)));
            left(2);
            answers.Clear();
            Assert.Equal(3, refill().Trade.SellerItems.Items[0].Quantity);
            // After the second refill the player holds 10 gems: 50 - cost - cost = 10, so each
            // refill costs 20 gems, and 5 tickets is the limit.
            Assert.Equal((5, 10), (data.GetItemQuantity(ItemType.EventTicket), data.GetItemQuantity(ItemType.Gems)));
            answers.Clear();
            // With 10 gems the third refill is refused for lack of gems.
            TradeResponse refused = refill();
            Assert.Equal((TradeResult.Fail, "Not enough Gems"), (refused.TradeResult, refused.Error));
            Assert.Equal(10, data.GetItemQuantity(ItemType.Gems));
            Assert.Empty(harness.Log);
        }

        /// <summary>
        /// The store's manager as the Home scene holds it, with its promotional panels (the welcome
        /// and growth packs), once the store has started.
        /// </summary>
        private static IapManager Store(ClientHarness harness)
        {
            var store = Make<IapManager>("IapManager");
            var promos = Make<PromotionalPanelController>("PromotionalPanels", store);
            promos.gameObject.SetActive(true);
            // PanelsForItems is a private nested type, so its array and its entries are built
            // through reflection and then assigned to the private Panels field.
            Type panelsForItems = typeof(PromotionalPanelController).GetNestedType("PanelsForItems", BindingFlags.NonPublic);
            var panels = Array.CreateInstance(panelsForItems, 2);
            foreach (var (index, type) in new[] { (0, "WelcomePack"), (1, "GrowthPack1") })
            {
                GameObject prefabObject = Engine.CreatePrefab(type + "Panel");
                // Entry 0 gets a WelcomePackPanel and the other entry a plain BasePromoPanel, each
                // matched by name to its PromoPanelType.
                BasePromoPanel prefab = Wire(index == 0 ? prefabObject.AddComponent<WelcomePackPanel>() : prefabObject.AddComponent<BasePromoPanel>(), levels: 4, editor: true);
                Child<Text>(Get<Button>(prefab, "BuyButton"), "Text");
                // The true argument allows the type's non-public constructor.
                object entry = Activator.CreateInstance(panelsForItems, true);
                Set(Set(entry, "panelType", Enum.Parse(typeof(PromotionalPanelController.PromoPanelType), type)), "panelPrefab", prefab);
                panels.SetValue(entry, index);
            }

            Set(promos, "Panels", panels);
            store.PromoPanelController = promos;
            // The store is activated last, after its panel controller is assigned, and the helper
            // then waits until it reports IsInitialized.
            store.gameObject.SetActive(true);
            Assert.True(harness.RunUntil(() => store.IsInitialized));
            return store;
        }

        /// <summary>
        /// The store panel as the store (Iap) scene shows it over Home, listing its offers.
        /// </summary>
        private static IapPanelController StorePanel(ClientHarness harness)
        {
            bool loaded = false;
            // The additive load keeps Home loaded underneath the store scene.
            SceneLoader.Instance.LoadScene(SceneName.Iap, UnityEngine.SceneManagement.LoadSceneMode.Additive, scene => loaded = true);
            Assert.True(harness.RunUntil(() => loaded));
            var canvas = new GameObject("Canvas").AddComponent<Canvas>();
            var row = Wire(Engine.CreatePrefab("IapListedItem").AddComponent<IapListedItem>(), levels: 4, editor: true);
            var panel = Wire(Set(Engine.CreatePrefab("IapPanel").AddComponent<IapPanelController>(), "IapListedItemPrefab", row), levels: 4, editor: true);
            // The prefab's loading panel starts hidden, so the first test can see it appear when
            // Buy is clicked.
            Get<RectTransform>(panel, "LoadingPanel").gameObject.SetActive(false);
            var iapScene = Make<IapSceneController>("IapScene");
            Set(Set(iapScene, "SceneCanvas", canvas), "IapPanelPrefab", panel);
            iapScene.gameObject.SetActive(true);

            iapScene.ShowPanel();
            // ShowPanel puts the panel under the given canvas, where it is looked up. The helper
            // then waits until the offers are listed.
            IapPanelController shown = canvas.GetComponentInChildren<IapPanelController>();
            Assert.True(harness.RunUntil(() => shown.GetComponentsInChildren<IapListedItem>().Length > 0));
            return shown;
        }

        private static void AssertNothingGranted(ClientHarness harness, int gems)
        {
            bool reloaded = false;
            // The handler is attached before the request so that the reply cannot be missed. Only
            // gems marked Available are counted on the server.
            harness.Context.PlayerDataManager.OnPlayerData += data => reloaded = true;
            harness.Context.PlayerDataManager.GetPlayerData();
            Assert.True(harness.RunUntil(() => reloaded));
            Assert.Equal(gems, harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems));
            Assert.Equal(gems, harness.Server.State.Players[GameInstalls.Current.Id].Data.Items.Where(i => i.ItemType == ItemType.Gems && i.ItemAvailability == ItemAvailability.Available).Sum(i => i.Quantity));
            Assert.Empty(harness.Log);
        }
    }
}
