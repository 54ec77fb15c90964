/*
 * Lists mailbox rows while its object is enabled. OnEnable subscribes to three manager events and
 * asks for the unclaimed items, and the reply rebuilds every row. Each row is a clone of a
 * template and reports its collect button through onCollect, which sends either a task-reward
 * collection or an item claim. Each kind of answer comes back through its own event, and the
 * matching row is found in Items and destroyed. OnDisable removes the subscriptions, so a disabled
 * mailbox ignores replies.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.GameMessages;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// The Mailbox scene, over Home: one row for each unclaimed item of the player and each
    /// completed task whose reward waits, its collect button claiming the item (or collecting the
    /// reward); the row goes once the server has answered the claim.
    /// </summary>
    public class MailboxController : MonoBehaviour
    {
        [SerializeField] private Button BackButton;

        /// <summary>
        /// Template row; clones go under its parent.
        /// </summary>
        [SerializeField] private MailboxItem MailboxItemPrefab;

        private List<MailboxItem> Items = new List<MailboxItem>();

        private void Awake()
        {
            BackButton.onClick.AddListener(() => SceneLoader.Instance.UnloadCurrentScene());
        }

        private void OnEnable()
        {
            // The handlers are attached before the request goes out, so the reply finds them in
            // place.
            ClientContext.Default().PlayerDataManager.OnMailboxData += OnMailboxData;
            ClientContext.Default().TradeManager.OnClaimItemResponse += OnClaimItem;
            ClientContext.Default().QuestManager.onRewardCollected += OnQuestRewardCollected;
            ClientContext.Default().PlayerDataManager.getUnavailableItems();
        }

        private void OnDisable()
        {
            ClientContext.Default().PlayerDataManager.OnMailboxData -= OnMailboxData;
            ClientContext.Default().TradeManager.OnClaimItemResponse -= OnClaimItem;
            ClientContext.Default().QuestManager.onRewardCollected -= OnQuestRewardCollected;
        }

        /// <summary>
        /// Lists the rows again from the items given and the tasks whose reward waits.
        /// </summary>
        private void OnMailboxData(IEnumerable<UnclaimedItem> unclaimedItems)
        {
            // Old rows are destroyed first, so a second reply replaces the list instead of adding
            // to it.
            Items.ForEach(item => Destroy(item.gameObject));
            Items.Clear();

            var playerDataManager = ClientContext.Default().PlayerDataManager;
            // Waiting task rewards are turned into UnclaimedItem values here and are listed after
            // the server's items.
            var rewards = playerDataManager.GetDailyTaskQuests().Concat(playerDataManager.GetNonDailyTaskQuests())
                .Where(q => new QuestDisplay(q).RewardAvailabile()).Select(q => new UnclaimedItem(q));
            foreach (UnclaimedItem unclaimedItem in unclaimedItems.Concat(rewards))
            {
                // Clones share the template's parent, so they appear in the same layout. The
                // template itself is never added to Items and stays as it is.
                var item = Instantiate(MailboxItemPrefab, MailboxItemPrefab.transform.parent);
                item.gameObject.SetActive(true);
                // Each clone gets its own subscription to OnCollect, and it is attached before
                // Setup runs.
                item.onCollect += OnCollect;
                item.Setup(unclaimedItem);
                Items.Add(item);
            }
        }

        private void OnCollect(MailboxItem item)
        {
            // The row's kind decides which manager gets the request. The answer does not come from
            // this call but later, through OnQuestRewardCollected or OnClaimItem.
            if (item.UnclaimedItem.MailboxItemType == MailboxItem.MailboxItemType.QuestReward)
            {
                ClientContext.Default().QuestManager.CollectTaskReward(item.UnclaimedItem.QuestId);
            }
            else
            {
                ClientContext.Default().TradeManager.ClaimItem(item.UnclaimedItem.ItemAvailability, item.UnclaimedItem.AvailabilityId);
            }
        }

        private void OnClaimItem(TradeResponse response)
        {
            // A failed trade shows a popup with the server's error text and leaves the row in
            // place, so it can be tried again.
            if (response.TradeResult != TradeResult.Success)
            {
                PopupManager.Instance.CreatePopup("Failed", response.Error, null, false);
                return;
            }

            // Only an UnclaimedItem row with the same availability kind and id matches. If none
            // matches, FirstOrDefault returns null and Remove does nothing.
            Remove(Items.FirstOrDefault(i => i.UnclaimedItem.MailboxItemType == MailboxItem.MailboxItemType.UnclaimedItem
                && i.UnclaimedItem.ItemAvailability == response.Trade.ClaimItemAvailability && i.UnclaimedItem.AvailabilityId == response.Trade.ClaimAvailabilityId));
        }

        private void OnQuestRewardCollected(QuestResponse response)
        {
            if (response.Success)
            {
                // The row is matched on QuestId alone. An unsuccessful response leaves every row
                // as it is and shows no message.
                Remove(Items.FirstOrDefault(i => i.UnclaimedItem.QuestId == response.Quest.Id));
            }
        }

        private void Remove(MailboxItem item)
        {
            if (item != null)
            {
                Items.Remove(item);
                Destroy(item.gameObject);
            }
        }
    }
}
