using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GalnoVex.Iap;
using MeldaRa;
using MeldaRa.Iap;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static GalnoVex.Tests.SceneObjects;

namespace GalnoVex.Tests
{
    /// <summary>
    /// The in-app store: the catalog's offers listed on the store panel and bought through the
    /// stand-in store, which leaves a purchase unpaid unless a test pays it; the server verifies
    /// no receipt, so a paid purchase's invoice is refused and grants nothing.
    /// </summary>
    public class StoreTests
    {
        [Fact]
        public void AnOfferTheStoreLeavesUnpaidSendsNoInvoiceAndOneItPaysIsRefusedByTheServerGrantingNothing()
        {
            using var harness = ClientHarness.Boot();
            IapManager store = Store(harness);
            var invoices = new List<TradeResponse>();
            harness.Context.TradeManager.OnInvoiceResponse += invoices.Add;
            IapPanelController panel = StorePanel(harness);
            IapListedItem[] rows = panel.GetComponentsInChildren<IapListedItem>();
            Assert.Equal(new[] { "galnovex.gems50", "galnovex.welcomepack" }, rows.Select(r => Get<Text>(r, "ItemNameText").text));
            Assert.Equal("A handful of gems", Get<Text>(rows[0], "ExtraItemInfoText").text);
            int gems = harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems);

            Button buy = Get<Button>(rows[0], "ButtonComponent");
            buy.OnPointerClick(null);
            Assert.True(Get<RectTransform>(panel, "LoadingPanel").gameObject.activeSelf);
            Assert.True(harness.RunUntil(() => !Get<RectTransform>(panel, "LoadingPanel").gameObject.activeSelf));
            harness.RunUntil(() => invoices.Count > 0, 0.5f);
            Assert.Empty(invoices);

            UnityPurchasing.PayPurchasesForTests = true;
            buy.OnPointerClick(null);
            Assert.True(harness.RunUntil(() => invoices.Count == 1));
            IapProductInvoice invoice = invoices[0].Trade.IapProductInvoice;
            Assert.Equal((TradeResult.Fail, ProcessIapInvoiceResponseType.ReceiptValidationFailed), (invoices[0].TradeResult, invoices[0].ProcessIapInvoiceResponseType));
            Assert.Equal(("galnovex.gems50", IapPurchaseStoreType.OtherApplePurchaseMethod, false), (invoice.ProductId, invoice.IapPurchaseStoreType, invoice.PassedLocalVerification));
            Assert.Equal(store.GetUnityProductById("galnovex.gems50").transactionID, invoice.TransactionId);
            AssertNothingGranted(harness, gems);
        }

        [Fact]
        public void TheWelcomePackBoughtWithIapValidationForcedOffGoesAsADebugInvoiceAndIsRefused()
        {
            using var harness = ClientHarness.Build();
            // The dev panel's "Iap Validation" button, pressed before play.
            UnityEngine.Object.FindObjectOfType<DevClientUI>().ToggleIapValidation();
            Assert.True(Example.StartScene.Boot());
            Store(harness);
            TradeResponse refused = null;
            harness.Context.TradeManager.OnInvoiceResponse += response => refused = response;
            IapPanelController panel = StorePanel(harness);
            int gems = harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems);

            Get<Button>(panel.GetComponentsInChildren<IapListedItem>()[1], "ButtonComponent").OnPointerClick(null);
            var welcome = UnityEngine.Object.FindObjectOfType<WelcomePackPanel>();
            Assert.NotNull(welcome);
            UnityPurchasing.PayPurchasesForTests = true;
            Get<Button>(welcome, "BuyButton").OnPointerClick(null);
            Assert.True(harness.RunUntil(() => refused != null));
            Assert.Equal(IapPurchaseStoreType.Debug, refused.Trade.IapProductInvoice.IapPurchaseStoreType);
            Assert.Equal(TradeResult.Fail, refused.TradeResult);
            Assert.True(welcome == null);
            AssertNothingGranted(harness, gems);
        }

        [Fact]
        public void AnOfferIsListedFromItsLevelUntilTheItemsItGrantsReachItsLimitButAOneTimePromoByItsListingAlone()
        {
            using var harness = ClientHarness.Boot();
            IapManager store = Store(harness);
            Assert.Equal(new[] { "galnovex.gems50", "galnovex.welcomepack" }, store.GetAllAvailableProducts().Select(p => p.id));
            Assert.Null(store.ProductOpenedAtThisLevel(5));

            GameInstalls.Current.Level = 5;
            Assert.Equal("galnovex.growthpack1", store.ProductOpenedAtThisLevel(5).definition.id);
            // One bundle owned: the growth pack, one a player, is bought; the welcome pack is not asked.
            harness.Context.CheatManager.GrantItem(new Item(ItemType.Bundle, 1));
            harness.Context.PlayerDataManager.GetPlayerData();
            Assert.True(harness.RunUntil(() => harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Bundle) == 1));
            Assert.Equal(new[] { "galnovex.gems50", "galnovex.welcomepack" }, store.GetAllAvailableProducts().Select(p => p.id));
            Assert.False(store.IsItemAvailable("galnovex.unknown"));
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
            Type panelsForItems = typeof(PromotionalPanelController).GetNestedType("PanelsForItems", BindingFlags.NonPublic);
            var panels = Array.CreateInstance(panelsForItems, 2);
            foreach (var (index, type) in new[] { (0, "WelcomePack"), (1, "GrowthPack1") })
            {
                GameObject prefabObject = Engine.CreatePrefab(type + "Panel");
                BasePromoPanel prefab = Wire(index == 0 ? prefabObject.AddComponent<WelcomePackPanel>() : prefabObject.AddComponent<BasePromoPanel>(), levels: 4, editor: true);
                Child<Text>(Get<Button>(prefab, "BuyButton"), "Text");
                object entry = Activator.CreateInstance(panelsForItems, true);
                Set(Set(entry, "panelType", Enum.Parse(typeof(PromotionalPanelController.PromoPanelType), type)), "panelPrefab", prefab);
                panels.SetValue(entry, index);
            }

            Set(promos, "Panels", panels);
            store.PromoPanelController = promos;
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
            SceneLoader.Instance.LoadScene(SceneName.Iap, UnityEngine.SceneManagement.LoadSceneMode.Additive, scene => loaded = true);
            Assert.True(harness.RunUntil(() => loaded));
            var canvas = new GameObject("Canvas").AddComponent<Canvas>();
            var row = Wire(Engine.CreatePrefab("IapListedItem").AddComponent<IapListedItem>(), levels: 4, editor: true);
            var panel = Wire(Set(Engine.CreatePrefab("IapPanel").AddComponent<IapPanelController>(), "IapListedItemPrefab", row), levels: 4, editor: true);
            Get<RectTransform>(panel, "LoadingPanel").gameObject.SetActive(false);
            var iapScene = Make<IapSceneController>("IapScene");
            Set(Set(iapScene, "SceneCanvas", canvas), "IapPanelPrefab", panel);
            iapScene.gameObject.SetActive(true);

            iapScene.ShowPanel();
            IapPanelController shown = canvas.GetComponentInChildren<IapPanelController>();
            Assert.True(harness.RunUntil(() => shown.GetComponentsInChildren<IapListedItem>().Length > 0));
            return shown;
        }

        private static void AssertNothingGranted(ClientHarness harness, int gems)
        {
            bool reloaded = false;
            harness.Context.PlayerDataManager.OnPlayerData += data => reloaded = true;
            harness.Context.PlayerDataManager.GetPlayerData();
            Assert.True(harness.RunUntil(() => reloaded));
            Assert.Equal(gems, harness.Context.PlayerDataManager.GetItemQuantity(ItemType.Gems));
            Assert.Equal(gems, harness.Server.State.Players[GameInstalls.Current.Id].Data.Items.Where(i => i.ItemType == ItemType.Gems).Sum(i => i.Quantity));
            Assert.Empty(harness.Log);
        }
    }
}
