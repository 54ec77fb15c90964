/*
 * Event page. Awake reads the static MyEventGroup and DidComeFromBattle, which callers set before
 * loading this scene, wires the buttons, fills the event banner and text, and adds one battle row
 * per event quest. Every frame it redraws the ticket count from the player's items. The add-ticket
 * button refreshes tickets with a potion or with gems after a confirmation popup, or opens the
 * purchase scene when neither is available, and a one-shot handler on the trade manager takes the
 * purchase result.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
    public class QuestEventPageController : MonoBehaviour
    {
        public static EventGroup MyEventGroup;

        public static bool DidComeFromBattle;


        [SerializeField]
        Button BackButton;
        [SerializeField]
        Text EventTicketCountText;
        [SerializeField]
        Text NextTicketTimeLeftText;
        [SerializeField]
        Button EventTicketAddButton;
        [SerializeField]
        Button RewardsButton;
        [SerializeField]
        Button RankingsButton;
        [SerializeField]
        Text EventTimeLeftText;
        [SerializeField]
        Image EventImage;
        [SerializeField]
        Text EventDescriptionText;
        [SerializeField]
        QuestEventBattleItemDisplay BattleItemDisplayPrefab;

        bool AreEventTicketsFull;


        void Awake()
        {
            BackButton.onClick.AddListener(() => OnBackButtonClicked());
            EventTicketAddButton.onClick.AddListener(() => OnEventTicketAddButtonClicked());
            RewardsButton.onClick.AddListener(() => OnRewardsButtonClicked());
           
            SetupEventStats();
            SetupBattles();
        }

        void Update()
        {
            UpdateTicketDisplay();
        }

        void OnBackButtonClicked()
        {
            // After a battle the quest scene is loaded; otherwise this page is simply unloaded.
            if (DidComeFromBattle)
            {
                SceneLoader.Instance.LoadScene(SceneName.Quests);
            }
            else
            {
                SceneLoader.Instance.UnloadCurrentScene();
            }
        }

        void OnEventTicketAddButtonClicked()
        {
            if (AreEventTicketsFull)
            {
                PopupManager.Instance.CreatePopup("You are full", "Your Extra Loot Tickets are full!", null, false);
                return;
            }

            UnityEngine.Events.UnityAction buyAction = new UnityEngine.Events.UnityAction(() =>
                {
                    // Subscribed only once the player confirms and removed again in
                    // OnBoughtPlayerItem, so each purchase gets a single callback.
                    ClientContext.Default().TradeManager.OnBoughtPlayerItem += this.OnBoughtPlayerItem;
                    ClientContext.Default().TradeManager.PurchaseEventTickets();
                });

            int ticketPotionCount = ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.EventTicketPotion);
            int gemCount = ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.Gems);
            // A potion is offered before gems even when there are enough gems; gems need at least
            // the refresh cost, e.g. with a cost of 50, a balance of 49 leads to the store.
            if (ticketPotionCount > 0)
            {
                PopupManager.Instance.CreatePopup("Are you sure?", string.Format("Use Extra Loot Ticket Potion to refresh Extra Loot Tickets?\n(You have {0} Event Ticket Potions)", ticketPotionCount), buyAction, true);
            }
            else if (gemCount >= Defaults.EventTicketRefreshGemCost)
            {
                PopupManager.Instance.CreatePopup("Are you sure?", string.Format("Use {0} Gems to refresh Extra Loot Tickets?", Defaults.EventTicketRefreshGemCost), buyAction, true);
            }
            else
            {
                // Runs after the store scene has loaded, then finds its controller to open the
                // panel.
                System.Action<SceneName> onStoreReady = (sName)=>
                {
                    IapSceneController iapScene = FindObjectOfType<IapSceneController>();
                    
                    iapScene.ShowPanel();
                };

                AnalyticsClient.OnScreenTransition(SceneManager.GetActiveScene().name, "IAP Screen");		
				SceneLoader.Instance.LoadScene(SceneName.Iap, LoadSceneMode.Additive, onStoreReady);
            }
        }

        void OnBoughtPlayerItem(MeldaRa.TradeResponse response)
        {
            ClientContext.Default().TradeManager.OnBoughtPlayerItem -= this.OnBoughtPlayerItem;

            // Success is judged by whether the trade returned any event ticket; otherwise the
            // response error is shown.
            if (response.Trade.SellerItems.Items.Any(i => i.ItemType == ItemType.EventTicket))
            {
                UpdateTicketDisplay();
                AudioManager.Instance.PlayEffect(SoundEffect.BattleHealed);
            }
            else
            {
                PopupManager.Instance.CreatePopup("Failed", response.Error);
            }
        }

        void OnRewardsButtonClicked()
        {
            EventRewardsController.MyEventGroup = MyEventGroup;
            SceneLoader.Instance.LoadScene(SceneName.EventRewards, LoadSceneMode.Additive);
        }

        void SetupEventStats()
        {
            var time = MyEventGroup.EndTime.TimeSpanUntil();
            EventImage.sprite = MyEventGroup.Image;
            EventTimeLeftText.text = string.Format("{0} <size=70>days</size> {1} <size=70>hours</size> {2} <size=70>minutes</size>", time.Days, time.Hours, time.Minutes);
            EventDescriptionText.text = MyEventGroup.Description;
        }

        void UpdateTicketDisplay()
        {
            // First throws if the player has no event ticket item entry.
            var item = PlayerItems.Instance.GetCurrencyItems(ItemType.EventTicket).First();
            // Only an exact match counts as full, e.g. 5 of 5; when full, the next-ticket timer is
            // hidden and the add button only shows a popup.
            AreEventTicketsFull = item.Quantity == Defaults.MaxTicketQuantity;
            NextTicketTimeLeftText.gameObject.SetActive(!AreEventTicketsFull);
            // The time-left text is a fixed string, not a computed one.
            NextTicketTimeLeftText.text = "1 HOUR";

            EventTicketCountText.text = string.Format("{0} / {1}", item.Quantity, Defaults.MaxTicketQuantity);
        }

        void SetupBattles()
        {
            List<Quest> battles = ClientContext.Default().PlayerDataManager.GetQuestsForEventGroup(MyEventGroup.Id);
            // Sort battle list so that deck score order increases.
            battles = battles.OrderBy(x => x.DeckScoreRequired).ToList();

            // OrderBy is stable, so battles with equal scores keep their list order, and the loop
            // index after sorting gives each row its battle number.
            for (int i = 0; i < battles.Count; i++)
            {
                var battleeventItem = Instantiate(BattleItemDisplayPrefab, BattleItemDisplayPrefab.transform.parent);
                battleeventItem.gameObject.SetActive(true);
                battleeventItem.Setup(i, battles[i]);
            }
        }
    }
}
