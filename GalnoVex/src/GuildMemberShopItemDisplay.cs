/*
 * Shows one guild-salary shop entry, either as an item icon or as a card preview, with its name,
 * price and a buy button that is dimmed and disabled when the player's guild salary is short.
 * Setup must run first: it stores the ShopItem that the buy button later passes to onItemClicked,
 * and it hooks the icon or card so that tapping it opens an info popup. The buy button is wired
 * once in Awake and reads whichever ShopItem Setup last stored.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildMemberShopItemDisplay : MonoBehaviour
    {
        [SerializeField] private Image IconImage;
        [SerializeField] private Button IconButton;
        [SerializeField] private Image StatusImage;
        [SerializeField] private Text NameText;
        [SerializeField] private Text RemainingText;
        [SerializeField] private Text SalaryText;
        [SerializeField] private Button BuyButton;
        [SerializeField] private CanvasGroup CanvasGroup;
        [SerializeField] private MyCardDisplay CardDisplay;
        [SerializeField] private CardInfoPopupController CardInfoPopupController;

        private ShopItem ShopItem;

        public delegate void OnItemClickedEvent(ShopItem shopItem);

        /// <summary>
        /// Starts as an empty delegate so the buy button can invoke it even when no listener has
        /// subscribed.
        /// </summary>
        public OnItemClickedEvent  onItemClicked = delegate(ShopItem shopItem) { };

        public void Setup(ShopItem shopItem)
        {
            ShopItem = shopItem;
            // Affordable only when the player's guild salary is at least the price; with 100 salary,
            // an item costing 100 is buyable and one costing 101 is dimmed to 0.75 alpha and
            // disabled.
            bool canAfford = (PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.GuildSalary) >= shopItem.PurchaseCost.Quantity);
            CanvasGroup.alpha = canAfford ? 1f : 0.75f;
            BuyButton.interactable = canAfford;
            // Exactly one of the icon and the card display is visible, and any reward type other
            // than Item is shown as a card.
            IconImage.gameObject.SetActive(shopItem.PurchaseRewardType == PurchaseRewardType.Item);
            CardDisplay.gameObject.SetActive(shopItem.PurchaseRewardType != PurchaseRewardType.Item);
            if (shopItem.PurchaseRewardType == PurchaseRewardType.Item)
            {
                this.IconImage.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(shopItem.PuchaseItemResult.ItemType, ItemDisplayImageType.Large);
                this.IconButton.onClick.AddListener(this.OnItemSelected);
                this.SetName(shopItem);
            }
            else
            {
                // A card carrying only the ability id is enough for CardDisplay to render the
                // ability looked up by CardIdentifier; the card's name text comes from that same
                // ability.
                ClientCard dummyClientCard = new ClientCard()
                {
                    AbilityId = StaticData.GetCardAbilityByName(shopItem.CardIdentifier).id
                };
                CardDisplay.OnCardSelected += OnCardSelected;
                CardDisplay.Show(dummyClientCard);
                this.NameText.text = string.Format("{0}", dummyClientCard.GetAbility().name);
            }
            // The "n0" format adds group separators and drops decimals, so a cost of 1500 shows as
            // "1,500" under an English culture.
            this.SalaryText.text = string.Format("{0:n0}", shopItem.PurchaseCost.Quantity);
            // The remaining-count label is hidden for every entry.
            this.RemainingText.gameObject.SetActive(false);
        }

        private void OnCardSelected(ClientCard clientCard)
        {
            CardInfoPopupController.ShowPopup(clientCard.GetAbility(), clientCard.IsExecutiveCard(), null);
        }

        private void OnItemSelected()
        {
            AudioManager.Instance.PlayEffect(SoundEffect.GenericMenuClick);
            PopupManager.Instance.CreatePopup(ShopItem.PuchaseItemResult.ItemType.ToPrettyName(), ShopItem.PuchaseItemResult.ItemType.GetDescription());
        }

        private void SetName(ShopItem shopItem)
        {
            // A quantity of 0 or 1 shows the bare item name, while a quantity of 3 shows "3 x "
            // followed by the name.
            if (shopItem.PuchaseItemResult.Quantity <= 1)
            {
                this.NameText.text = string.Format("{0}", shopItem.PuchaseItemResult.ItemType.ToPrettyName());
            }
            else
            {
                this.NameText.text = string.Format("{0} x {1}", shopItem.PuchaseItemResult.Quantity, shopItem.PuchaseItemResult.ItemType.ToPrettyName());
            }
        }

        private void Awake()
        {
            this.BuyButton.onClick.AddListener(delegate()
            {
                // Raises the callback with the stored ShopItem before playing the click sound, so
                // it is still null if Setup has not run.
                onItemClicked(ShopItem);
                AudioManager.Instance.PlayEffect(SoundEffect.GenericMenuClick);
            });
        }
    }
}
