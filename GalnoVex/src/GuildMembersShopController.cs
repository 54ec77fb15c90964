/*
 * Runs the guild salary shop. Awake shows the salary balance, builds one row per shop item, and
 * requests the guild HQ furniture so that the Raid furniture level can be shown. The salary text
 * follows currency changes while the component is enabled. A row click opens a confirm popup;
 * confirming records the item, subscribes to the purchase result, sends the buy request and shows
 * the loading panel. The result handler then unsubscribes and, on success, reports the purchase,
 * requests fresh player data and plays a sound.
 */
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;

namespace GalnoVex
{
    public class GuildMembersShopController : MonoBehaviour
    {
        [SerializeField] Button BackButton;
        [SerializeField] Text SalaryText;
        [SerializeField] Text GuildLevelText;
        [SerializeField] GuildMemberShopItemDisplay GuildMembersShopItemPrefab;
        [SerializeField] GameObject LoadingPanel;

        void Awake ()
        {
            BackButton.onClick.AddListener (OnBackButtonClicked);

            UpdateGuildSalary ();
            PopulateShop ();

            // The handler is attached before the request is sent so that the response cannot
            // arrive unheard.
            ClientContext.Default ().GuildManager.OnGuildHq += SetupCurrentFurniture;
            ClientContext.Default ().GuildManager.GuildHqFurniture ();

            // Placeholder until the furniture response arrives; it stays "-" if that response is
            // not a success.
            GuildLevelText.text = "-";
        }

        void SetupCurrentFurniture (GuildHqResponse response)
        {
            // One-shot handler: it detaches itself first, so later HQ responses do not touch this
            // screen.
            ClientContext.Default ().GuildManager.OnGuildHq -= SetupCurrentFurniture;
            if (response.GuildHqResponseType == GuildHqResponseType.SuccessGetGuildHqFurniture)
            {
                var display = ClientContext.Default ().GuildManager.PlayerGuildHqData.GuildHqFurnitureDisplay ();
                // The level of the Raid furniture entry is what the guild level text shows.
                var raidsFurniture = display.FirstOrDefault (x => x.GuildHqFurnitureType == GuildHqFurnitureType.Raid);
                GuildLevelText.text = string.Format ("{0}", raidsFurniture.Level);
            }
        }

        void OnEnable ()
        {
            // Subscribed only while enabled and removed in OnDisable, so the event does not keep
            // calling a hidden or destroyed screen.
            ClientContext.Default ().PlayerDataManager.OnCurrencyAmountChanged += OnCurrencyAmountChange;
        }

        void OnDisable ()
        {
            ClientContext.Default ().PlayerDataManager.OnCurrencyAmountChanged -= OnCurrencyAmountChange;
        }

        void OnBackButtonClicked ()
        {
            SceneLoader.Instance.LoadScene (SceneName.GuildHub, LoadSceneMode.Single);
        }

        void OnCurrencyAmountChange ()
        {
            UpdateGuildSalary ();
        }

        void UpdateGuildSalary ()
        {
            // The n0 format adds group separators and no decimals; for example, 12345 shows as
            // 12,345 in an English culture.
            SalaryText.text = string.Format ("{0:n0}", ClientContext.Default ().PlayerDataManager.GetItemQuantity (ItemType.GuildSalary));
        }

        void PopulateShop ()
        {
            // Rows are ordered by cost, lowest first, so costs 500, 100 and 250 produce rows for
            // 100, 250 and 500.
            var shopItems = ShopDataGuild.GuildMemberShop.OrderBy (x => x.PurchaseCost.Quantity).ToList ();

            GuildMemberShopItemDisplay display = null;
            for (var i = 0; i < shopItems.Count; i++)
            {
                // Clones go under the prefab's parent and are activated explicitly, because each
                // one copies the template's active state.
                display = Instantiate (GuildMembersShopItemPrefab, GuildMembersShopItemPrefab.transform.parent);
                display.gameObject.SetActive (true);
                display.onItemClicked += OnShopItemClicked;
                display.Setup (shopItems[i]);
            }
        }

        /// <summary>
        /// Set when a purchase is confirmed and read by the result handler to word the success
        /// message; a later confirmation replaces it.
        /// </summary>
        ShopItem ShopItemBought;

        void OnShopItemClicked (ShopItem shopItem)
        {
            // Runs only when the popup's confirm button is pressed; a card the player already owns
            // ends here with a popup and no request.
            UnityEngine.Events.UnityAction buyItemConfirm = () => {
                ShopItemBought = shopItem;

                if (shopItem.PurchaseRewardType == PurchaseRewardType.Card)
                {
                    var card = new ClientCard
                    {
                        AbilityId = StaticData.GetCardAbilityByName(shopItem.CardIdentifier).id
                    };
                    var playerCards = PlayerItems.Instance.GetCards();
                    if (playerCards.Exists (x => x.AbilityId == card.AbilityId))
                    {
                        PopupManager.Instance.CreatePopup ("Sorry", "You already have this card!", null, false);
                        return;
                    }
                }
                ClientContext.Default ().TradeManager.OnGuildMemberShopItemBought += OnGuildMemberShopItemBought;
                ClientContext.Default ().TradeManager.BuyGuildMemberShopItem (shopItem.Identifier);
                LoadingPanel.SetActive (true);
            };

            // Item rewards are named by their item type; any other reward type is treated as a
            // card and named by its ability.
            if (shopItem.PurchaseRewardType == PurchaseRewardType.Item)
            {
                PopupManager.Instance.CreatePopup ("Are you sure?", string.Format ("Buy {0} for {1} Salary?", shopItem.PuchaseItemResult.ItemType.ToPrettyName (), shopItem.PurchaseCost.Quantity), buyItemConfirm, true);
            }
            else
            {
                var card = new ClientCard
                {
                    AbilityId = StaticData.GetCardAbilityByName(shopItem.CardIdentifier).id
                };
                PopupManager.Instance.CreatePopup ("Are you sure?", string.Format ("Buy {0} for {1} Salary?", card.GetAbility().name, shopItem.PurchaseCost.Quantity), buyItemConfirm, true);
            }

        }

        void OnGuildMemberShopItemBought (TradeResponse response)
        {
            // One-shot handler: it detaches first so that each purchase result is handled once.
            ClientContext.Default ().TradeManager.OnGuildMemberShopItemBought -= OnGuildMemberShopItemBought;
            // Hidden for every result. Only TradeResult.Success shows a message; any other result
            // closes the panel silently.
            LoadingPanel.SetActive (false);

            if (response.TradeResult == TradeResult.Success)
            {
                if (ShopItemBought.PurchaseRewardType == PurchaseRewardType.Item)
                {
                    var gift = ShopItemBought.PuchaseItemResult;
                    PopupManager.Instance.CreatePopup ("SUCCESS", string.Format ("You bought {0} {1}!", gift.Quantity, gift.ItemType.ToPrettyName ()), null, false);
                }
                else
                {
                    var card = new ClientCard
                    {
                        AbilityId = StaticData.GetCardAbilityByName(ShopItemBought.CardIdentifier).id
                    };
                    PopupManager.Instance.CreatePopup ("SUCCESS", string.Format ("You bought {0}!", card.GetAbility().name), null, false);
                }

                // Requests fresh player data after a successful purchase.
                ClientContext.Default ().PlayerDataManager.GetPlayerData ();
                AudioManager.Instance.PlayEffect (SoundEffect.BattleHealed);

            }

        }
    }
}
