/*
 * Shows the tab for non-daily tasks. Activation subscribes to quest data, requests it and shows
 * the loading panel. The one-shot handler destroys the old rows, builds a TaskItem per non-daily
 * quest with collectable ones first, and shows NoTasksPanel when there are none. Collect buttons
 * send a reward request behind an overlay; success plays a sound and removes the row, and failure
 * shows a popup.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa.GameMessages;
using UnityEngine;

namespace GalnoVex
{
    public class TasksTotalTabController : TabController
    {
        [SerializeField]
        public TaskItem TaskItemPrefab;

        [SerializeField]
        public GameObject LoadingPanel;

        [SerializeField]
        public GameObject NoTasksPanel;

        [SerializeField]
        public GameObject CollectingRewardPanel;

        private List<TaskItem> Items = new List<TaskItem>();

        protected override void OnActivated()
        {
            gameObject.SetActive(true);
            GetQuests();
        }

        protected override void OnDeactivated()
        {
            gameObject.SetActive(false);
        }

        private void GetQuests()
        {
            // The handler is subscribed before the request so a response raised during
            // GetPlayerQuests is still caught.
            ClientContext.Default().PlayerDataManager.OnPlayerQuestData += OnPlayerQuests;
            ClientContext.Default().PlayerDataManager.GetPlayerQuests();
            NoTasksPanel.gameObject.SetActive(false);
            LoadingPanel.SetActive(true);
        }

        private void OnPlayerQuests()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerQuestData -= OnPlayerQuests;
            LoadingPanel.gameObject.SetActive(false);

            foreach (TaskItem item in Items)
            {
                Destroy(item.gameObject);
            }

            // Clearing after destroying the old rows keeps reloads from duplicating entries.
            Items.Clear();

            var quests = ClientContext.Default().PlayerDataManager.GetNonDailyTaskQuests().Select(q => new QuestDisplay(q));
            // Collected quests are not filtered here, so NoTasksPanel appears only when
            // GetNonDailyTaskQuests returns nothing.
            NoTasksPanel.gameObject.SetActive(quests.Count() == 0);

            if (quests.Count() > 0)
            {
                // Ordering example: rows A false, B true and C false sort to A, C, B and reverse
                // to B, C, A.
                quests = quests.OrderBy(x => x.RewardAvailabile()).Reverse().ToList();
            }
            foreach (QuestDisplay q in quests)
            {
                var taskItem = Instantiate(TaskItemPrefab);
                taskItem.gameObject.SetActive(true);
                // The new row joins the template's container, and its scale is reset because
                // SetParent preserves world scale.
                taskItem.transform.SetParent(TaskItemPrefab.transform.parent);
                taskItem.transform.localScale = Vector3.one;

                taskItem.onCollect += OnCollectedReward;
                taskItem.Setup(q);

                Items.Add(taskItem);
            }
        }

        private void RemoveCollectedReward(MeldaRa.Quests.Quest quest)
        {
            // Looks up the row by quest id. SingleOrDefault throws if two rows carry the same id.
            var taskItem = Items.SingleOrDefault(x => x.QuestDisplay.Quest.Id == quest.Id);
            Destroy(taskItem.gameObject);
            Items.Remove(taskItem);
        }

        private void OnRewardCollected(QuestResponse response)
        {
            // Unsubscribing first keeps each collect request tied to a single response.
            ClientContext.Default().QuestManager.onRewardCollected -= OnRewardCollected;
            CollectingRewardPanel.gameObject.SetActive(false);

            if (response.Success)
            {
                AudioManager.Instance.PlayEffect(SoundEffect.BattleHealed);
                RemoveCollectedReward(response.Quest);
            }
            else
            {
                PopupManager.Instance.CreatePopup("Failed", "Failed to collect reward, please try agian", null, false, null, null, "OK", true);
            }
        }

        private void OnCollectedReward(TaskItem taskItem)
        {
            // The subscription is added per click and removed in OnRewardCollected, so the overlay
            // stays up until the response arrives.
            ClientContext.Default().QuestManager.onRewardCollected += OnRewardCollected;
            ClientContext.Default().QuestManager.CollectTaskReward(taskItem.QuestDisplay.Quest.Id);
            CollectingRewardPanel.gameObject.SetActive(true);
        }
    }
}
