/*
 * Shows the limited-time event tab. On activation it subscribes to quest data, requests it and
 * shows the loading panel. The one-shot handler replaces all rows with one TaskItem per active
 * event quest, collectable ones first. Unlike the daily tab, it does not filter out collected
 * quests and shows no time-left text. Collecting a reward sends a request behind an overlay, then
 * removes the row on success or shows a popup on failure.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa.GameMessages;
using UnityEngine;

namespace GalnoVex
{
    public class TasksLimitedTimeTabController : TabController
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
            // The handler is subscribed before the request and removes itself, so later data
            // events do not rebuild this tab.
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

            // Clearing after destroying stops the list from holding destroyed rows across reloads.
            Items.Clear();

            var quests = ClientContext.Default().PlayerDataManager.GetActiveEventQuests().Select(q => new QuestDisplay(q));

            if (quests.Count() > 0)
            {
                // Booleans sort false before true, so after Reverse the rows with a reward
                // available come first. ToList freezes the sequence the loop uses.
                quests = quests.OrderBy(x => x.RewardAvailabile()).Reverse().ToList();
            }
            foreach (QuestDisplay q in quests)
            {
                var taskItem = Instantiate(TaskItemPrefab);
                taskItem.gameObject.SetActive(true);
                // Rows join the prefab's parent container and get scale one, since SetParent keeps
                // world scale by default.
                taskItem.transform.SetParent(TaskItemPrefab.transform.parent);
                taskItem.transform.localScale = Vector3.one;

                taskItem.onCollect += OnCollectedReward;
                taskItem.Setup(q);

                Items.Add(taskItem);
            }
        }


        private void RemoveCollectedReward(MeldaRa.Quests.Quest quest)
        {
            // Finds the row by quest id before destroying it and dropping it from Items.
            var taskItem = Items.SingleOrDefault(x => x.QuestDisplay.Quest.Id == quest.Id);
            Destroy(taskItem.gameObject);
            Items.Remove(taskItem);
        }

        private void OnRewardCollected(QuestResponse response)
        {
            // Removing the handler here ties each collect request to exactly one response.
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
            // The overlay appears after the request is sent and is hidden in OnRewardCollected.
            ClientContext.Default().QuestManager.onRewardCollected += OnRewardCollected;
            ClientContext.Default().QuestManager.CollectTaskReward(taskItem.QuestDisplay.Quest.Id);
            CollectingRewardPanel.gameObject.SetActive(true);
        }
    }
}
