using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// The GoldShop scene, over the screen its button was pressed on: one row for each offer of
    /// ShopData.GoldShop, bought for gems once the player confirms; the server's answer updates
    /// the purse, or tells why it refused (too few gems).
    /// </summary>
    public class GoldShopController : MonoBehaviour
    {
        [SerializeField] private Button BackButton;

        /// <summary>
        /// Template row; clones go under its parent.
        /// </summary>
        [SerializeField] private GoldShopItemDisplay GoldShopItemPrefab;

        private void Awake()
        {
            BackButton.onClick.AddListener(() => SceneLoader.Instance.UnloadCurrentScene());
            foreach (ShopItem offer in ShopData.GoldShop)
            {
                var item = Instantiate(GoldShopItemPrefab, GoldShopItemPrefab.transform.parent);
                item.gameObject.SetActive(true);
                item.onItemClicked += OnShopItemClicked;
                item.Setup(offer);
            }
        }

        private void OnEnable()
        {
            ClientContext.Default().TradeManager.OnGoldBought += OnGoldBought;
        }

        private void OnDisable()
        {
            ClientContext.Default().TradeManager.OnGoldBought -= OnGoldBought;
        }

        private void OnShopItemClicked(ShopItem offer)
        {
            PopupManager.Instance.CreatePopup("Are you sure?", string.Format("Buy {0:n0} Gold for {1:n0} Gems?", offer.PuchaseItemResult.Quantity, offer.PurchaseCost.Quantity),
                () => ClientContext.Default().TradeManager.BuyGold(offer.PurchaseCost.ItemType, offer.PurchaseCost.Quantity, offer.Identifier), true);
        }

        private void OnGoldBought(TradeResponse response)
        {
            if (response.TradeResult == TradeResult.Success)
            {
                PopupManager.Instance.CreatePopup("SUCCESS", string.Format("You bought {0:n0} Gold!", response.Trade.SellerItems.Items[0].Quantity), null, false);
            }
            else
            {
                PopupManager.Instance.CreatePopup("Failed", response.Error, null, false);
            }
        }
    }
}
