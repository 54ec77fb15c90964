/*
 * Builds the end-of-battle results screen from data that SetScreenData stores in static fields
 * before the scene loads and Awake then reads. Awake chooses music and which navigation buttons to
 * show from the game type and outcome, requests quest data and persistent buffs, and calls
 * UpdateScreen. UpdateScreen fills the player panels, stores the new experience and level,
 * animates the XP bar and currency counters in coroutines, and creates loot elements, waiting for
 * the level-up popup when the level changed. Quest and buff replies arrive through one-shot event
 * handlers that unsubscribe themselves; the quest reply decides whether Next responds and where it
 * leads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Quests;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Action = System.Action;

namespace GalnoVex
{
    public class VictoryScreenController : MonoBehaviour
    {
        /// <summary>
        /// Static so values set by SetScreenData before the scene loads are still there when Awake
        /// runs; each is replaced by the next SetScreenData call.
        /// </summary>
        private static GameEndResponse GameEndResponse;
        private static double XpGained;
        private static List<ClientPlayer> Players;
        /// <summary>
        /// Loot after merging: one entry per currency item type with quantities summed, plus every
        /// non-currency item as received.
        /// </summary>
        private static List<PlayerItem> LootItems = new List<PlayerItem>(); 
        private static GameType GameType;
        private static Quest CurrentQuest;

        /// <summary>
        /// Fade time passed to HideNewLoadingScreen in Awake, used for every outcome.
        /// </summary>
        private const float BattleMusicFadeTimeOnLoss = 1f;

        [SerializeField] private GameObject VictoryTitlePanel;
        [SerializeField] private GameObject DefeatTitlePanel;

        [SerializeField] private Image backdropImage;
        [SerializeField] private Sprite defeatBackdropSprite;

        [SerializeField] private Text nextLevelXpText;
        [SerializeField] private Text xpGainedText;
        [SerializeField] private Image xpFillImage;
        [SerializeField] private float xpFillSpeed;
        /// <summary>
        /// Per-step multiplier in FastIncrementFormattedNumberCo; the count only climbs when it is
        /// greater than 1.
        /// </summary>
        [SerializeField] private float numberIncrementSpeed;

        [SerializeField] private Text goldText;
        [SerializeField] private Text salaryText;
        [SerializeField] private Text guildFundsText;

        [SerializeField] private List<PlayerVictoryDisplay> PlayerVictoryDisplays;

        [SerializeField] private Button HomeButton;
        [SerializeField] private Button BattleAgainButtonLose;
        [SerializeField] private Button NextButton;
        [SerializeField] private Button BattleAgainButtonWin;
        [SerializeField] private Button BackToGroupFinderButton;
        [SerializeField] private Button BackToEventsButton;

        [SerializeField] private GameObject[] itemsToHideForDefeat;

        [SerializeField] private LootDisplayElement LootDisplayElementPrefab;
        [SerializeField] private GameObject NoChestsTitle;

        [SerializeField] private Image LoadingQuestsImage;
        [SerializeField] private GameObject ExpPotionPanel;

        [SerializeField] private LevelUpPopupDisplay LevelUpPopupDisplay;

        /// <summary>
        /// Set by OnQuestDataReceived; stays null until quest data arrives, and always when there
        /// is no current quest.
        /// </summary>
        private Quest NextQuest;
        private string JustCompletedQuestName;

        /// <summary>
        /// Call before this screen's scene loads. The players list is copied because SetupPlayers
        /// removes the local player from it. Currency entries merge by item type: Gold entries of
        /// 100 and 50 in two containers end as one Gold entry of 150, summed onto the Item of the
        /// entry added first.
        /// </summary>
        public static void SetScreenData(GameEndResponse response, List<ClientPlayer> players, GameType gameType,
                                         string questName)
        {
            GameEndResponse = response;
            Players = new List<ClientPlayer>(players);
            GameType = gameType;

            LootItems.Clear();

            CurrentQuest = StaticData.GetQuestByName(questName);

            foreach (ClientLootContainer lootContainer in GameEndResponse.ClientLoot.Containers)
            {
                foreach (PlayerItem lootItem in lootContainer.Items)
                {
                    if (lootItem.PlayerItemType == PlayerItemType.Currency)
                    {
                        if (LootItems.Exists(x => x.PlayerItemType == PlayerItemType.Currency &&
                                                  x.Item.ItemType == lootItem.Item.ItemType))
                        {
                            LootItems.First(x => x.Item.ItemType == lootItem.Item.ItemType).Item.Quantity += lootItem.Item
                                .Quantity;
                        }
                        else
                        {
                            LootItems.Add(lootItem);
                        }
                    }
                    else
                    {
                        LootItems.Add(lootItem);
                    }
                }
            }
        }

        /// <summary>
        /// One-shot handler: it unsubscribes first so later quest refreshes do not rerun it. Next
        /// is enabled only when a following story or battle quest was found, so the Next button
        /// responds only once NextQuest is set.
        /// </summary>
        private void OnQuestDataReceived()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerQuestData -= OnQuestDataReceived;

            LoadingQuestsImage.gameObject.SetActive(false);

            if (CurrentQuest != null)
            {
                NextQuest = ClientContext.Default().PlayerDataManager.PlayerData.PlayerQuests.GetNextStoryOrBattle(CurrentQuest);
            }

            NextButton.enabled = NextQuest != null;
        }

        /// <summary>
        /// Reads the static data from SetScreenData, so that call must come first. Any status other
        /// than TeamWon plays the defeat music.
        /// </summary>
        private void Awake()
        {
            LoadingHelper.Instance.HideNewLoadingScreen(BattleMusicFadeTimeOnLoss);

            ChatController.Instance.CloseChat();

            if (GameEndResponse.GameEndStatus == GameEndStatus.TeamWon)
            {
                AudioManager.Instance.PlayMusic(MusicClip.Victory, false);
            }
            else
            {
                AudioManager.Instance.PlayMusic(MusicClip.Defeat, false);
            }


            HomeButton.onClick.AddListener(OnHomeButtonPressed);
            NextButton.onClick.AddListener(OnNextButtonPressed);
            BattleAgainButtonLose.onClick.AddListener(OnBattleAgainButtonPressed);
            BattleAgainButtonWin.onClick.AddListener(OnBattleAgainButtonPressed);
            BackToGroupFinderButton.onClick.AddListener(OnBackToGroupFinderButtonPressed);
            BackToEventsButton.onClick.AddListener(OnBackToEventsButtonPressed);

            // Guild battles offer only the Home button.
            if (ClientContext.Default().ClientGame.GameType == GameType.GuildBattle)
            {
                BattleAgainButtonLose.gameObject.SetActive(false);
                NextButton.gameObject.SetActive(false);
                BattleAgainButtonWin.gameObject.SetActive(false);
                BackToGroupFinderButton.gameObject.SetActive(false);
                BackToEventsButton.gameObject.SetActive(false);
            }
            else if (ClientContext.Default().ClientGame.GameType == GameType.PveCoop)
            {
                // In co-op PvE the battle-again buttons follow the outcome; other game types keep
                // the buttons as laid out in the scene.
                bool victory = GameEndResponse.GameEndStatus == GameEndStatus.TeamWon;

                BattleAgainButtonLose.gameObject.SetActive(!victory);
                BattleAgainButtonWin.gameObject.SetActive(victory);

                BackToGroupFinderButton.gameObject.SetActive(ClientContext.Default().GameManager.UsingGroupFinder);

                // Back to Events needs a current event quest and is hidden whenever the group
                // finder is in use.
                BackToEventsButton.gameObject.SetActive(!ClientContext.Default().GameManager.UsingGroupFinder &&
                                                        CurrentQuest != null &&
                                                        CurrentQuest.Category == QuestCategory.Event);              
                 

                if (victory)
                {
                    // The handler is attached before the request so the reply cannot arrive
                    // unobserved.
                    ClientContext.Default().PlayerDataManager.OnPlayerQuestData += OnQuestDataReceived;
                    ClientContext.Default().PlayerDataManager.GetPlayerQuests();
                    LoadingQuestsImage.gameObject.SetActive(true);

                    // Disable the Next button until we know which quest the we can go to.
                    bool showNext = CurrentQuest == null ||
                                    CurrentQuest.Category != QuestCategory.Event  && 
                                    !ClientContext.Default().ConnectionScope.UsedGroupFinder;

                   // && binds tighter than ||, so Next is shown when there is no current quest, or
                   // when the quest is not an event and the group finder was not used; otherwise
                   // BattleAgainButtonLose is shown instead. These settings override the
                   // outcome-based ones set above.
                   NextButton.gameObject.SetActive(showNext);
                   BattleAgainButtonLose.gameObject.SetActive(!showNext);
                   BattleAgainButtonWin.gameObject.SetActive(showNext);
                   NextButton.enabled = false;
                }
            }

            UpdateScreen();

            // The potion panel stays hidden until the buff reply arrives.
            ExpPotionPanel.gameObject.SetActive(false);
            ClientContext.Default().PlayerDataManager.OnPersistentBuffs += OnPersistantBuffs;
            ClientContext.Default().PlayerDataManager.GetPersistentBuffs();
        }

        /// <summary>
        /// One-shot handler like OnQuestDataReceived. SingleOrDefault throws if more than one
        /// ExpPotion buff is present; the panel shows only for a win with the buff active.
        /// </summary>
        private void OnPersistantBuffs()
        {
            ClientContext.Default().PlayerDataManager.OnPersistentBuffs -= OnPersistantBuffs;

            ClientBuff expPotionBuff = ClientContext.Default().PlayerDataManager.PlayerData.PersistentBuffs
                                                    .SingleOrDefault(b => b.BuffType == BuffType.ExpPotion);

            ExpPotionPanel.gameObject.SetActive(expPotionBuff != null &&
                                                GameEndResponse.GameEndStatus == GameEndStatus.TeamWon);
        }

        /// <summary>
        /// Guild battles return to the guild hub, every other game type to home.
        /// </summary>
        private void OnHomeButtonPressed()
        {
            if (ClientContext.Default().ClientGame.GameType == GameType.GuildBattle)
            {
                SceneLoader.Instance.LoadScene(SceneName.GuildHub);
            }
            else
            {
                SceneLoader.Instance.LoadScene(SceneName.Home);
            }
        }

        private void OnBackToGroupFinderButtonPressed()
        {
            AnalyticsClient.OnScreenTransition("Victory", "PvE GroupFinder");
            SceneLoader.Instance.LoadScene(SceneName.PveGroupFinder);
        }

        private void OnBackToEventsButtonPressed()
        {
            QuestEventPageController.DidComeFromBattle = true;
            SceneLoader.Instance.LoadScene(SceneName.EventPage);
        }

        /// <summary>
        /// Replays the most recently played game; for an event quest it first sets the event page's
        /// group for that quest.
        /// </summary>
        private void OnBattleAgainButtonPressed()
        {
            ClientContext.Default().GameManager.SetSelectedGameName(ClientContext.Default().ConnectionScope.MostRecentlyPlayedGameName);

            if (CurrentQuest != null && CurrentQuest.Category == QuestCategory.Event)
            {
                QuestEventPageController.MyEventGroup = StaticData.EventGroupForQuest(CurrentQuest.Id);
            }

            GameController.LoadPveGame();
        }

        /// <summary>
        /// Battle quests load their encounter directly; story quests load the Story scene and build
        /// the story from the prefab whose name equals the quest name. Other categories do nothing.
        /// </summary>
        private void OnNextButtonPressed()
        {
            if (NextQuest.Category == QuestCategory.Battle)
            {
                ClientContext.Default().GameManager.SetSelectedGameName(NextQuest.EncounterName);
                GameController.LoadPveGame();
            }
            else if (NextQuest.Category == QuestCategory.Story)
            {
                StoryController prefab = StoryPrefabs.Instance.Prefabs.FirstOrDefault(p => p.name == NextQuest.Name);
                if (prefab == null)
                {
                    Debug.Log("Story prefab not found: " + NextQuest.Name);
                    return;
                }

                // If no prefab matches, the missing prefab is logged and the Story scene is not
                // loaded, so Instantiate in the callback always receives a prefab.
                SceneLoader.Instance.LoadScene(SceneName.Story, LoadSceneMode.Single,
                    (sceneName) =>
                    {
                        StoryController storyController = Instantiate(prefab);
                        storyController.Quest = NextQuest;
                        storyController.ShowStory();
                    }
                );
            }
        }

        /// <summary>
        /// Same replay as OnBattleAgainButtonPressed, without setting an event group.
        /// </summary>
        private void OnAgainButtonWinPressed()
        {
            ClientContext.Default().GameManager.SetSelectedGameName(ClientContext.Default().ConnectionScope.MostRecentlyPlayedGameName);

            GameController.LoadPveGame();
        }

        private void OnGetFriends(IEnumerable<GameInstall> friends)
        {
        }

        /// <summary>
        /// Display 0 holds the local player, found by ShortId; the rest fill displays 1 onward in
        /// list order, so there must be at least as many displays as players. Removing the local
        /// player from Players leaves only the others for the loop.
        /// </summary>
        private void SetupPlayers()
        {
            foreach (PlayerVictoryDisplay playerVictoryDisplay in PlayerVictoryDisplays)
            {
                playerVictoryDisplay.gameObject.SetActive(false);
            }

            PlayerVictoryDisplays[0].gameObject.SetActive(true);

            PlayerVictoryDisplays[0].Setup(Players.FirstOrDefault(x => x.ShortId == GameInstalls.Current.ShortId), GameType);

            int playerIndex =  Players.FindIndex(x => x.ShortId == GameInstalls.Current.ShortId);

            Players.RemoveAt(playerIndex);

            int playerVictoryDisplayIndex = 1;

            foreach (ClientPlayer player in Players)
            {
                PlayerVictoryDisplays[playerVictoryDisplayIndex].gameObject.SetActive(true);
                PlayerVictoryDisplays[playerVictoryDisplayIndex++].Setup(player, GameType);
            }

            ServerWrapper.Instance.PlayerDataManagerWrapper.GetFriends(OnGetFriends);
        }

        /// <summary>
        /// XpGained must be computed before GameInstalls.Current.Experience is overwritten, since
        /// it subtracts the stored value from the new total. When the level changes, refreshing
        /// player data and creating loot elements wait for the level-up popup's callback; otherwise
        /// they run at once. The popup gets the old level because Level is updated only after Show
        /// is called.
        /// </summary>
        private void UpdateScreen()
        {
            SetupPlayers();
            XpGained = GameEndResponse.TotalPlayerExperience - GameInstalls.Current.Experience;
            double oldTotalXp = GameInstalls.Current.Experience;
            double newTotalXp = GameEndResponse.TotalPlayerExperience;

            GameInstalls.Current.Experience = GameEndResponse.TotalPlayerExperience;

            int oldLevel = GameInstalls.Current.Level;
            int newLevel =
                (int)LevelProgression.GetPlayerLevelProgression().LevelForXp(GameEndResponse.TotalPlayerExperience);

            if (GameInstalls.Current.Level != newLevel)
            {
                 LevelUpPopupDisplay.Show(GameInstalls.Current.Level, newLevel, new Action(() =>
                 {
                     ClientContext.Default().PlayerDataManager.GetPlayerData();
                     CreateClientLootChests();
                 }));

                GameInstalls.Current.Level = newLevel;
            }
            else
            {
                ClientContext.Default().PlayerDataManager.GetPlayerData();
                CreateClientLootChests();
            }
            // Every status other than OpponentWon gets the victory title.
            VictoryTitlePanel.gameObject.SetActive(GameEndResponse.GameEndStatus != GameEndStatus.OpponentWon);
            DefeatTitlePanel.gameObject.SetActive(GameEndResponse.GameEndStatus == GameEndStatus.OpponentWon);

            if (GameEndResponse.GameEndStatus == GameEndStatus.OpponentWon)
            {
                backdropImage.sprite = defeatBackdropSprite;
                foreach (GameObject obj in itemsToHideForDefeat)
                {
                    obj.SetActive(false);
                }
            }

            StartCoroutine(UpdateExperienceCo(oldTotalXp, newTotalXp));

            // Currency counters: Gold and Amethyst both count up in goldText, ClassXp in
            // salaryText and GuildFunds in guildFundsText; other currencies get no counter.
            foreach (PlayerItem playerItem in LootItems)
            {
                if (playerItem.PlayerItemType == PlayerItemType.Currency)
                {
                    Item item = playerItem.Item;

                    if (item.ItemType == ItemType.Gold)
                    {
                        StartCoroutine(FastIncrementFormattedNumberCo(goldText, "{0}", item.Quantity));
                    }
                    else if (item.ItemType == ItemType.Amethyst)
                    {
                        StartCoroutine(FastIncrementFormattedNumberCo(goldText, "{0}", item.Quantity));
                    }
                    else if (item.ItemType == ItemType.ClassXp)
                    {
                        StartCoroutine(FastIncrementFormattedNumberCo(salaryText, "{0}", item.Quantity));
                    }
                    else if (item.ItemType == ItemType.GuildFunds)
                    {
                        StartCoroutine(FastIncrementFormattedNumberCo(guildFundsText, "{0}", item.Quantity));
                    }
                }
            }
        }

        /// <summary>
        /// NoChestsTitle checks the full LootItems count, including the currency entries skipped
        /// below. Currency entries of GearChestLuck, GuildFunds and ClassXp get no loot element;
        /// every other entry, Gold included, gets one under the prefab's parent.
        /// </summary>
        private void CreateClientLootChests()
        {
            NoChestsTitle.SetActive(LootItems.Count == 0);

            foreach (PlayerItem playerItem in LootItems)
            {
                if (playerItem.PlayerItemType == PlayerItemType.Currency && 
                    (playerItem.Item.ItemType == ItemType.GearChestLuck
                    || playerItem.Item.ItemType == ItemType.GuildFunds
                    || playerItem.Item.ItemType == ItemType.ClassXp))
                {
                    continue;
                }
              
                    LootDisplayElement lootDisplay = Instantiate(LootDisplayElementPrefab,
                                                             LootDisplayElementPrefab.transform.parent);

                    lootDisplay.gameObject.SetActive(true);
                    lootDisplay.SetLootInfo(playerItem);
               
            }
        }

        /// <summary>
        /// Counts up geometrically after 0.5 s: number starts at 1 and is multiplied by
        /// numberIncrementSpeed each fixed step, showing its floor. With speed 1.5 and value 10 the
        /// text reads 1, 1, 2, 3, 5, 7, then the loop exits at 11.39 and the exact 10 is shown. A
        /// value of 1 or less goes straight to the final text.
        /// </summary>
        private IEnumerator FastIncrementFormattedNumberCo(Text text, string format, int value)
        {
            yield return new WaitForSeconds(0.5f);

            double number = 1;
            int displayNumber = 0;
            while (number < value)
            {
                displayNumber = Mathf.FloorToInt((float)number);
                text.text = string.Format(format, displayNumber);
                number *= numberIncrementSpeed;
                yield return new WaitForFixedUpdate();
            }

            displayNumber = value;
            text.text = string.Format(format, displayNumber);
        }

        /// <summary>
        /// Progress inside the current level, treating XpForLevel(level) as the total needed to
        /// reach that level; level 1 is measured from zero, so the total is returned unchanged. If
        /// XpForLevel(3) were 300, a total of 350 at level 3 would give 50.
        /// </summary>
        private double GetCurrentXp(double currentTotalXp, int currentLevel)
        {
            if (currentLevel == 1)
            {
                return currentTotalXp;
            }
            else
            {
                return currentTotalXp - LevelProgression.GetPlayerLevelProgression().XpForLevel(currentLevel);
            }
        }

        /// <summary>
        /// Width of the current level in XP: XpForLevel(level + 1) minus XpForLevel(level), or
        /// XpForLevel(2) at level 1. currentTotalXp is not used.
        /// </summary>
        private double GetTargetXp(double currentTotalXp, int currentLevel)
        {
            if (currentLevel == 1)
            {
                return LevelProgression.GetPlayerLevelProgression().XpForLevel(2);
            }
            else
            {
                return LevelProgression.GetPlayerLevelProgression().XpForLevel(currentLevel + 1) -
                       LevelProgression.GetPlayerLevelProgression().XpForLevel(currentLevel);
            }
        }

        /// <summary>
        /// The level is recomputed from the running total on each call, so the bar wraps back to
        /// empty when the animation passes a level threshold. With currentXp 50 and targetXp 200
        /// the text reads NEXT LV: 150XP and the fill's x scale is 0.25.
        /// </summary>
        private void UpdateExperienceBar(double currentTotalXp)
        {
            int currentLevel = (int)LevelProgression.GetPlayerLevelProgression().LevelForXp(currentTotalXp);

            double currentXp = GetCurrentXp(currentTotalXp, currentLevel);
            double targetXp = GetTargetXp(currentTotalXp, currentLevel);

            nextLevelXpText.text = string.Format("NEXT LV: {0}XP", Mathf.CeilToInt((float)targetXp) - Mathf.FloorToInt((float)currentXp));
            xpFillImage.transform.localScale = new Vector2((float)currentXp / (float)targetXp, xpFillImage.transform.localScale.y);
        }

        /// <summary>
        /// The fill image shows only when XP was gained. Each fixed step lerps from the previous
        /// value toward the new total, so the bar eases out. t grows by a tenth of fixedDeltaTime
        /// per step, 0.002 at 0.02, and reaches 1 after 500 steps, where Mathf.Lerp returns the
        /// target itself.
        /// </summary>
        private IEnumerator UpdateExperienceCo(double oldTotalXp, double newTotalXp)
        {
            xpFillImage.gameObject.SetActive(newTotalXp > oldTotalXp);
            xpGainedText.text = string.Format("+{0} XP", (newTotalXp - oldTotalXp));

            double currentTotalXp = oldTotalXp;

            float elapsedTime = 0;
            while(currentTotalXp != newTotalXp)
            {
                currentTotalXp = Mathf.Lerp((float)currentTotalXp, (float)newTotalXp, elapsedTime);
                elapsedTime += Time.fixedDeltaTime * 0.1f;

                UpdateExperienceBar(currentTotalXp);
                yield return new WaitForFixedUpdate();
            }
        }
    }
}
