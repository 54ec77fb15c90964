/*
 * Runs the story tab of the quest screen. On activation it shows a loading indicator and asks the
 * quest manager for the player's quest list; the loaded callback then builds a quest tree from
 * static encounter and story data. Chapters are the children of the tree root's first child, and
 * the selected chapter's zones are spawned as copies of a prefab item. Picking a zone opens the
 * battle panel, and picking a quest there either loads the battle preparation scene additively or
 * loads the story scene and spawns the matching story prefab. CurrentSelectedChapter is shared
 * state read by the arrow buttons, the header text and zone population.
 */
using UnityEngine;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.Quests;
using UnityEngine.UI;
using System.Linq;
using System;
using UnityEngine.SceneManagement;

namespace GalnoVex {
    public class QuestStoryTabController : TabController {
        [SerializeField]
        GameObject ZonesLoadingGo;

        [SerializeField]
        Text ChapterText;

        [SerializeField]
        Button NextChapterButton;

        [SerializeField]
        Button PreviousChapterButton;

        [SerializeField]
        QuestsZoneItem ZoneItemPrefab;
        [SerializeField]
        QuestsBattlePanel BattlePanel;

        /// <summary>
        /// Set only in OnQuestsLoaded, so it is null until the first quest list arrives; the zone
        /// and battle callbacks rely on that load having happened.
        /// </summary>
        PlayerQuests PlayerQuests;
        QuestTree QuestTree;
        /// <summary>
        /// Rebuilt on every quest load and searched by ChapterNumber, which is the node index plus
        /// one.
        /// </summary>
        List<ChapterInfo> Chapters = new List<ChapterInfo>();
        /// <summary>
        /// ShowChapters sets this to the available chapter with the highest index, and the arrow
        /// buttons move it one chapter number at a time.
        /// </summary>
        ChapterInfo CurrentSelectedChapter;
        /// <summary>
        /// Zone items spawned for the shown chapter; RemoveZones destroys and clears them before
        /// each repopulation.
        /// </summary>
        List<QuestsZoneItem> Zones = new List<QuestsZoneItem>();

        public static void CollectStoryQuestReward(Quest quest) {
        }

        protected override void OnActivated() {
            gameObject.SetActive(true);
            // Each activation requests a fresh quest list, so the view is rebuilt by the next
            // onQuestsLoaded callback rather than from earlier data.
            PopulateQuests();
        }

        protected override void OnDeactivated() {
            gameObject.SetActive(false);
        }

        protected override void OnAwake() {
            // Subscribed here and removed in OnDestroy, so a load that completes while the tab is
            // hidden still rebuilds the chapters.
            ClientContext.Default().QuestManager.onQuestsLoaded += OnQuestsLoaded;
            NextChapterButton.onClick.AddListener(GoToNextChapter);
            PreviousChapterButton.onClick.AddListener(GoToPreviousChapter);
        }

        protected override void OnDestroy() {
            ClientContext.Default().QuestManager.onQuestsLoaded -= OnQuestsLoaded;
        }

        void PopulateQuests() {
            // The indicator stays on until ShowChapters hides it, because the list comes back
            // through OnQuestsLoaded and not as a return value.
            ZonesLoadingGo.SetActive(true);
            ClientContext.Default().QuestManager.RequestQuestList();
        }

        void OnQuestsLoaded(PlayerQuests playerQuests) {
            // A new tree is built on every load and given the player's quests before ShowChapters
            // runs, because the availability and completeness checks read them.
            QuestTree = new QuestTree(StaticData.EncounterDatas, StaticData.Stories);
            QuestTree.Create();
            PlayerQuests = playerQuests;
            QuestTree.PlayerQuests = PlayerQuests.Quests;
            ShowChapters(QuestTree.QuestNodes.Root.GetChildren().First());
        }

        void GoToNextChapter() {
            ChapterInfo nextChapter = GetChapterFromChapterNumber(CurrentSelectedChapter.ChapterNumber + 1);
            // When no chapter has the next number, the selection stays unchanged but the view is
            // still redrawn.
            if (nextChapter!=null) {
                CurrentSelectedChapter = nextChapter;
            }
            ShowCurrentSelectedChapter();
        }

        void GoToPreviousChapter() {
            ChapterInfo prevChapter = GetChapterFromChapterNumber(CurrentSelectedChapter.ChapterNumber - 1);
            if (prevChapter!=null) {
                CurrentSelectedChapter = prevChapter;
            }
            ShowCurrentSelectedChapter();
        }

        void ShowCurrentSelectedChapter() {
            // The header shows the 1-based number, and each arrow is hidden when no chapter exists
            // one number away; for example, on chapter 1 of 3 only the next arrow shows.
            ChapterText.text = string.Format("CHAPTER {0}", CurrentSelectedChapter.ChapterNumber);
            NextChapterButton.gameObject.SetActive(GetChapterFromChapterNumber(CurrentSelectedChapter.ChapterNumber+1) != null);
            PreviousChapterButton.gameObject.SetActive(GetChapterFromChapterNumber(CurrentSelectedChapter.ChapterNumber - 1) != null);
            ShowCurrentChapterZones();
        }

        void ShowCurrentChapterZones() {
            ShowZones(CurrentSelectedChapter.Node);
        }

        /// <summary>
        /// Linear search that returns null when no chapter has the number; callers use the null to
        /// hide arrows and to keep the current selection.
        /// </summary>
        ChapterInfo GetChapterFromChapterNumber(int chapterNumber) {
            for (int i= 0; i<Chapters.Count; i++) {
                if (Chapters[i].ChapterNumber==chapterNumber) {
                    return Chapters[i];
                }
            }
            return null;
        }

        void ShowChapters(QuestNode questNode) {
            ZonesLoadingGo.SetActive(false);
            Chapters.Clear();
            int lastAvailableChapterIndex = -1;
            var children = questNode.GetChildren();
            QuestNode node = null;
            for (int i = 0; i<children.Count; i++) {
                node = children[i];
                // Event, Tutorial and ZoneIntro nodes are listed only if the tree reports quests
                // under them; nodes of every other category are always listed.
                if (node.Category == QuestCategory.Event || node.Category == QuestCategory.Tutorial || node.Category == QuestCategory.ZoneIntro) { // Only show categories we want to show.
                    if (!QuestTree.HasQuests(node)) {
                        continue;
                    }
                }
                // Index 0 becomes chapter 1.
                ChapterInfo chapterInfo = new ChapterInfo(node, node.Index + 1, node.Name, QuestTree.IsAvailable(node));
                Chapters.Add(chapterInfo);
                // Selects the available chapter with the highest index; for example, with indices
                // 0 and 1 available and 2 locked, index 1 is selected and shown as chapter 2. If
                // none is available, CurrentSelectedChapter keeps its previous value.
                if (node.Index > lastAvailableChapterIndex && QuestTree.IsAvailable(node)) {
                    lastAvailableChapterIndex = node.Index;
                    CurrentSelectedChapter = chapterInfo;
                }
            }
            ShowCurrentSelectedChapter();
        }

        void ShowZones(QuestNode chapterNode) {
            RemoveZones();
            var children = chapterNode.GetChildren();
            QuestNode node = null;
            QuestsZoneItem newItem = null;
            for (int i = 0; i<children.Count; i++) {
                node = children[i];
                // Zones use the same category filter as chapters.
                if (node.Category == QuestCategory.Event || node.Category == QuestCategory.Tutorial || node.Category == QuestCategory.ZoneIntro) { // Only show categories we want to show.
                    if (!QuestTree.HasQuests(node)) {
                        continue;
                    }
                }
                newItem = UnityEngine.Object.Instantiate(ZoneItemPrefab);
                newItem.name = node.Id;
                newItem.gameObject.SetActive(true);
                // Each copy is placed under the prefab's own parent, so the hidden template and
                // the spawned items share one layout, and scale is reset to one after reparenting.
                newItem.transform.SetParent(ZoneItemPrefab.transform.parent);
                newItem.transform.localScale = Vector3.one;
                // The zone number is index plus one, and the node id passed here is what the item
                // later reports back to OnZoneItemSelected.
                newItem.SetupItem(node.Id, CurrentSelectedChapter.ChapterNumber, node.Index+1, node.Name, QuestTree.IsAvailable(node), QuestTree.IsZoneComplete(node.Id), OnZoneItemSelected);
                Zones.Add(newItem);
            }
        }

        void RemoveZones() {
            for (int i = 0; i<Zones.Count; i++) {
                // Destroy only takes effect after the current update, but the list is cleared at
                // once so the next population starts empty.
                Destroy(Zones[i].gameObject);
            }
            Zones.Clear();
        }

        void OnZoneItemSelected(QuestsZoneItem item, int chapterNumber, string questNodeId) {
            // Looks the node up again by the reported id and hands the tree, player quests and
            // story prefabs to the battle panel, which calls OnBattleItemSelected on a pick.
            QuestNode questNode = QuestTree.QuestNodes.GetNode(questNodeId);
            BattlePanel.Show(chapterNumber, questNode, QuestTree, PlayerQuests, StoryPrefabs.Instance.Prefabs, OnBattleItemSelected);
        }

        void OnBattleItemSelected(QuestsBattleItem item, Quest quest) {
            // Battle quests set the game type and name on the game manager and pass the quest to
            // BattlePreparationScreen through a static field before that scene is loaded on top of
            // the current one.
            if (quest.Category == QuestCategory.Battle) {
                ClientContext.Default().GameManager.SetSelectedGameType(GameType.Path);
                ClientContext.Default().GameManager.SetSelectedGameName(quest.Name);
                BattlePreparationScreen.CurrentQuest = quest;
                SceneLoader.Instance.LoadScene(SceneName.BattlePreparation, LoadSceneMode.Additive);
            }
            else if (quest.Category == QuestCategory.Story) {
                StoryController prefab = StoryPrefabs.Instance.Prefabs.FirstOrDefault(p => p.name == quest.Name);
                // A story quest needs a prefab whose object name equals the quest name; without
                // one, only a log line is written.
                if(prefab == null)
                {
                    Debug.Log("Story prefab not found: " + quest.Name);
                    return;
                }
                // Single mode replaces the loaded scenes, so the prefab is instantiated in the
                // callback once the Story scene has loaded.
                SceneLoader.Instance.LoadScene(SceneName.Story, LoadSceneMode.Single, sceneName =>
                {
                    StoryController encounter = Instantiate(prefab);
                    encounter.Quest = quest;
                    encounter.ShowStory();
                });
            }
            else {
                Debug.Log("Invalid quest type " + quest.Category);
            }
        }

        /// <summary>
        /// Pairs a chapter node with its 1-based number, which is the key used for lookup.
        /// </summary>
        class ChapterInfo {
            public QuestNode Node;
            public int ChapterNumber;
            public string Description;
            public bool IsAvailable;

            public ChapterInfo(QuestNode node, int chapterNumber, string description, bool isAvailable) {
                Node = node;
                ChapterNumber = chapterNumber;
                Description = description;
                IsAvailable = isAvailable;
            }
        }
    }
}
