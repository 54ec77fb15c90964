using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// One gold shop row: the gold an offer gives and its price in gems; the buy button hands the
    /// offer to onItemClicked.
    /// </summary>
    public class GoldShopItemDisplay : MonoBehaviour
    {
        [SerializeField] private Text GoldText;
        [SerializeField] private Text PriceText;
        [SerializeField] private Button BuyButton;

        private ShopItem ShopItem;

        public delegate void OnItemClickedEvent(ShopItem shopItem);

        public OnItemClickedEvent onItemClicked = shopItem => { };

        public void Setup(ShopItem shopItem)
        {
            ShopItem = shopItem;
            GoldText.text = string.Format("{0:n0}", shopItem.PuchaseItemResult.Quantity);
            PriceText.text = string.Format("{0:n0}", shopItem.PurchaseCost.Quantity);
        }

        private void Awake()
        {
            BuyButton.onClick.AddListener(() => onItemClicked(ShopItem));
        }
    }
}
