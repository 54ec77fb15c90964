/*
 * Shows the daily tasks tab. Activating it subscribes to quest data, requests it and shows a
 * loading panel. When the data event fires, the handler unsubscribes and rebuilds one TaskItem row
 * per daily quest whose reward is not yet collected. It also shows the hours or minutes left until
 * the end of the UTC day. A row's collect action sends a reward request behind a collecting
 * overlay; success removes that row and failure opens a popup. Each handler unsubscribes itself,
 * so each request is answered once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa.GameMessages;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class TasksDailyTabController : TabController
    {
        [SerializeField]
        public TaskItem TaskItemPrefab;

        [SerializeField]
        public GameObject LoadingPanel;

        [SerializeField]
        public GameObject NoTasksPanel;

        [SerializeField]
        public GameObject CollectingRewardPanel;

        [SerializeField]
        private Text DailyTimeLeftText;

        /// <summary>
        /// Holds the rows now on screen. They are destroyed and cleared on every reload, so
        /// reopening the tab does not stack duplicates.
        /// </summary>
        private List<TaskItem> Items = new List<TaskItem>();

        private TaskItem CurrentTaskItemCollected;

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
            // Subscribing before the request catches the response even if it is raised during
            // GetPlayerQuests.
            ClientContext.Default().PlayerDataManager.OnPlayerQuestData += OnPlayerQuests;
            ClientContext.Default().PlayerDataManager.GetPlayerQuests();
            NoTasksPanel.gameObject.SetActive(false);
            LoadingPanel.SetActive(true);
            DailyTimeLeftText.gameObject.SetActive(false);
        }

        private void OnPlayerQuests()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerQuestData -= OnPlayerQuests;
            LoadingPanel.gameObject.SetActive(false);

            foreach (TaskItem item in Items)
            {
                Destroy(item.gameObject);
            }

            Items.Clear();

            // The query is deferred, so Count() and the loop each build fresh QuestDisplay objects
            // unless the ToList below fixes the sequence.
            var quests = ClientContext.Default().PlayerDataManager.GetDailyTaskQuests().Select(q => new QuestDisplay(q));
            quests = quests.Where(x => !x.Quest.RewardsCollected);
            NoTasksPanel.gameObject.SetActive(quests.Count() == 0);

            // The current UTC day ends at 23:59:59. At 14:30:00 the gap is 9h29m59s and reads 9h
            // left. At 23:20:00 Hours is 0, so it reads 39m left.
            var timeLeft = MeldaRa.TimeProvider.Current.UtcNow.UtcDateTime.Date.AddDays(1).AddSeconds(-1) - MeldaRa.TimeProvider.Current.UtcNow;
            DailyTimeLeftText.gameObject.SetActive(true);
            DailyTimeLeftText.text = timeLeft.Hours > 0 ? string.Format("{0}h left", timeLeft.Hours) : string.Format("{0}m left", timeLeft.Minutes);

            if (quests.Count() > 0)
            {
                // OrderBy puts quests without an available reward first, and Reverse flips that,
                // so collectable ones are listed on top.
                quests = quests.OrderBy(x => x.RewardAvailabile()).Reverse().ToList();
            }
            foreach (QuestDisplay q in quests)
            {
                var taskItem = Instantiate(TaskItemPrefab);
                taskItem.gameObject.SetActive(true);
                // The prefab is an in-scene template whose parent is the list container. Scale is
                // reset because SetParent keeps world scale by default.
                taskItem.transform.SetParent(TaskItemPrefab.transform.parent);
                taskItem.transform.localScale = Vector3.one;

                taskItem.onCollect += OnCollectedReward;
                taskItem.Setup(q);

                Items.Add(taskItem);
            }
        }


        private void RemoveCollectedReward(MeldaRa.Quests.Quest quest)
        {
            // Matches the row by quest id. SingleOrDefault throws if two rows share that id.
            var taskItem = Items.SingleOrDefault(x => x.QuestDisplay.Quest.Id == quest.Id);
            Destroy(taskItem.gameObject);
            Items.Remove(taskItem);
        }

        private void OnRewardCollected(QuestResponse response)
        {
            // Unsubscribing keeps one collect request tied to one response.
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
