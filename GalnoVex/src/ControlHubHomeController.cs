/*
 * Drives the home hub screen. It fills the player's portrait, name, guild, level and experience
 * bar, and wires the hub buttons to scene loads, popups and purchase panels. Awake attaches the
 * button listeners and Start runs the tutorial prompt chain, fills the panels and starts a
 * coroutine that waits for the purchase manager before updating the bundle button and level-up
 * promo. OnEnable and OnDisable attach and detach the same set of client event handlers. Two
 * request/response pairs, persistent buffs and XP potion use, subscribe a handler just before
 * sending and let it remove itself when the response arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalnoVex.Iap;
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.GameMessages;
using MeldaRa.Ecs;
using GalnoVex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ControlHubHomeController : MonoBehaviour
    {
        [SerializeField]
        private Button AvatarProfileButton;

        [SerializeField]
        private Image characterImage;

        [SerializeField]
        private Text playerNameText;

        [SerializeField]
        private Text guildNameText;

        [SerializeField]
        private Text playerLevelText;

        [SerializeField]
        private Text experienceNeededText;

        [SerializeField]
        private Image experienceNeededImage;

        [SerializeField]
        private GameObject ExpPotionPanel;

        [SerializeField]
        private Text ExpPotionTimeLeft;

        [SerializeField]
        private Button ExpPotionButton;

        [SerializeField]
        private Image guildBattleGlowImage;

        [SerializeField]
        private Button guildBattleButton;

        [SerializeField]
        private CanvasGroup guildBattleCanvasGroup;

        [SerializeField]
        private Button groupFinderButton;

        [SerializeField]
        private Button StartMissionsButton;

        [SerializeField]
        private Image StarterMissionsGlowImage;

        [SerializeField]
        private Button IapBonusButton;

        [SerializeField]
        private Button newsButton;

        [SerializeField]
        private Button inboxButton;

        [SerializeField]
        private Image InboxNotifications;

        [SerializeField]
        private Button socialButton;

        /// <summary>
        /// Holds the active ExpPotion buff or null. Update reads it to run the countdown, and the
        /// potion button reads it to refuse a second activation.
        /// </summary>
        private ClientBuff CurrentExpBuff;

        /// <summary>
        /// Awake sets this to true and Start reads it. A caller that clears it after Awake and
        /// before Start keeps the hub music from starting.
        /// </summary>
        public bool PlayMusicAtStart { get; set; }

        /// <summary>
        /// Has only the Bundle entry, so the `.Values.First()` calls below always get its search
        /// token.
        /// </summary>
        private static Dictionary<ItemType, string> ElibibleTypeToSearchStringMap = new Dictionary<ItemType, string>()
        {
            { ItemType.Bundle, "welcomepack" }
        };

        /// <summary>
        /// Static, so the count outlives this component and survives hub scene reloads.
        /// UpdateIapBonusButton compares its first value, the Bundle count, against the product's
        /// purchase limit.
        /// </summary>
        public static Dictionary<ItemType, int> PurchasesThisSessionForType =
            new Dictionary<ItemType, int>()
            {
                {ItemType.Bundle, 0},
            };

        private void Awake()
        {
            // Called in Awake so the loading screen starts hiding before Start runs the heavier
            // panel setup.
            LoadingHelper.Instance.HideNewLoadingScreen(1f);

            PlayMusicAtStart = true;
            // Listeners are added once per instance and never removed. Each one dies with its
            // button when the scene unloads.
            socialButton.onClick.AddListener(OnSocialButtonClicked);
            guildBattleButton.onClick.AddListener(OnGuildWarButtonPressed);
            IapBonusButton.onClick.AddListener(OnIapBonusButtonClicked);
            newsButton.onClick.AddListener(OnNewsButtonClicked);
            inboxButton.onClick.AddListener(OnInboxButtonClicked);
            groupFinderButton.onClick.AddListener(LoadPveGroupFinder);
            StartMissionsButton.onClick.AddListener(OnStartMissionsButtonClicked);
            AvatarProfileButton.onClick.AddListener(OnAvatarProfileButtonClicked);
            ExpPotionButton.onClick.AddListener(OnExpPotionButtonClicked);
        }

        private void Start()
        {
            // Show the tutorial for this scene, then the follow-up prompts once the menu tutorials are done
            if (UserPrefs.GetBool(UserPrefKey.PrologueViewed, false) && !GameObject.Find("Home(Clone)"))
            {
                // The scene tutorial is shown first. The nested checks then pick one follow-up:
                // the menu tutorial prompt, the one-time go-and-battle message, the one-time guild
                // prompt, or the release celebration popup.
                global::MenuTutorialController.Instance.Show(SceneManager.GetActiveScene().name, false);
                if (global::MenuTutorialController.HasViewed(SceneManager.GetActiveScene().name))
                {
                    if (global::MenuTutorialController.HasViewedMenuTutorials())
                    {
                        // Show the message to go and battle once, after the menu tutorials
                        if (global::MenuTutorialController.HasShownFinalMessageToGoAndBattle())
                        {
                            // Guild prompt only for a player still in an NPC guild at level 5 or
                            // higher, and only once. A guild that has not loaded yet skips the
                            // prompt.
                            if (ClientContext.Default().GuildManager.GetPlayerGuild() != null && ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild() && GameInstalls.Current.Level >= 5 && !global::MenuTutorialController.HasShownGuildPrompt())
                            {
                                global::MenuTutorialController.Instance.Show(global::MenuTutorialController.HasShownGuildPromptKey, true);
                                // The prompt and final-message flags are written to PlayerPrefs
                                // right after showing. The HasShown checks then come back true on
                                // later visits and the branch is skipped.
                                PlayerPrefs.SetInt(global::MenuTutorialController.HasShownGuildPromptKey, 1);
                            }
                            else
                            {
                                // Reached on every visit once the other prompts are done, or when
                                // the guild condition fails.
                                ReleaseCelebrationPopupController.Show(transform.parent);
                            }
                        }
                        else
                        {
                            global::MenuTutorialController.Instance.Show(global::MenuTutorialController.FinalMessageToGoAndBattleKey, true);
                            PlayerPrefs.SetInt(global::MenuTutorialController.FinalMessageToGoAndBattleKey, 1);
                        }
                    }
                    else
                    {
                        global::MenuTutorialController.Instance.ShowMenuTutorialPrompt();
                    }
                }
            }
            if (PlayMusicAtStart)
                AudioManager.Instance.PlayMusic(MusicClip.HomeHub, false);
            // These refreshes read the current game install and client managers synchronously. The
            // IAP work is deferred to a coroutine because the purchase manager may still be
            // initializing.
            UpdateAvatarImages();
            UpdateNicknameText();
            UpdatePlayerGuildInfo();
            UpdatePlayerExperience();
            UpdateStarterMissionGlow();
            StartCoroutine(PerformIapRelatedUpdates());

            // The handler is subscribed before the request is sent, so it is already attached when
            // the buff response arrives. It unsubscribes itself, so it runs only once.
            ClientContext.Default().PlayerDataManager.OnPersistentBuffs += OnPersistantBuffs;
            ClientContext.Default().PlayerDataManager.GetPersistentBuffs();
            // Calls the update handler directly so the experience bar is drawn now, not only after
            // the next OnCurrentUpdated event.
            OnGameInstallUpdated();
        }

        /// <summary>
        /// Waits at most once, for IsInitialized to become true, then runs both product lookups.
        /// Those lookups need the store catalog to be loaded.
        /// </summary>
        private IEnumerator PerformIapRelatedUpdates()
        {
            if (!IapManager.Instance.IsInitialized)
            {
                yield return new WaitUntil(() => IapManager.Instance.IsInitialized);
            }
            UpdateIapBonusButton();
            CheckForBundlePopup();
        }

        private void UpdateIapBonusButton()
        {
            var productId = IapManager.Instance.GetUnityProductBySearchToken(ElibibleTypeToSearchStringMap.Values.First()).definition.id;
            var product = IapManager.Instance.GetCustomProduct(productId);
            // A limit below 1 shows the button whatever the session count is. Otherwise it shows
            // only while the session count is under the limit, and in both cases the store must
            // report the item available. Example: limit 1 and count 0 shows the button; limit 1
            // and count 1 hides it.
            var active = (product.NumberOfAllowedPurchasesPerAccount <1  || product.NumberOfAllowedPurchasesPerAccount > PurchasesThisSessionForType.Values.First()) && IapManager.Instance.IsItemAvailable(productId);
            IapBonusButton.gameObject.SetActive(active);

        }

        private void UpdateExpPotion()
        {
            // SingleOrDefault throws if more than one ExpPotion buff exists. Null hides the
            // potion panel.
            CurrentExpBuff = ClientContext.Default().PlayerDataManager.PlayerData.PersistentBuffs.SingleOrDefault(b => b.BuffType == BuffType.ExpPotion);
            ExpPotionPanel.gameObject.SetActive(CurrentExpBuff != null);
        }

        /// <summary>
        /// Runs every frame. It handles the O key, which adds one experience point and redraws the
        /// bar, ticks the XP potion countdown and refreshes the guild battle button.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.O))
            {
                GameInstalls.Current.Experience += 1;
                UpdatePlayerExperience();
            }

            if (CurrentExpBuff != null)
            {
                // Both values are Unix seconds, so timeLeft is in seconds. The label rounds
                // minutes up: 61 seconds left shows "2 MIN", 60 seconds shows "1 MIN".
                var unixTimeEnd = CurrentExpBuff.PersistentCreatedAt + CurrentExpBuff.Duration;
                var unixTimeCurrent = MeldaRa.DateTimeUtil.ToUnixTimeSeconds(TimeProvider.Current.UtcNow);
                var timeLeft = unixTimeEnd - unixTimeCurrent;

                ExpPotionTimeLeft.text = string.Format("{0} MIN", (int)Mathf.Ceil((float)timeLeft / 60f));

                if (timeLeft <= 0)
                {
                    // Dropping the reference stops the countdown from being rewritten. It also
                    // lets the potion button start a new potion.
                    CurrentExpBuff = null;
                }
            }

            // The guild battle button only starts tracking the war window once the scene and menu
            // tutorials have been viewed. Until then it keeps its scene-authored state.
            if (global::MenuTutorialController.HasViewed(SceneManager.GetActiveScene().name) && global::MenuTutorialController.HasViewedMenuTutorials())
            {
                UpdateGuildBattleButton();
            }
        }

        private void UpdateGuildBattleButton()
        {
            // When the war window is closed, the button is made non-interactable, drawn at half
            // opacity and its glow is hidden.
            var buttonActive = GuildWarTime.IsGuildWarWindowOpen();
            guildBattleButton.interactable = buttonActive;
            guildBattleCanvasGroup.alpha = buttonActive ? 1f : 0.5f;
            guildBattleGlowImage.gameObject.SetActive(buttonActive);
        }

        private void UpdateAvatarImages()
        {
            // The same portrait id gives the full character image and the small variant for the
            // profile button.
            characterImage.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(GameInstalls.Current.PortraitId, ImageVariant.Full);
            AvatarProfileButton.image.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(GameInstalls.Current.PortraitId, ImageVariant.Small);
        }

        private void OnAvatarProfileButtonClicked()
        {
            // Loaded additively, so the hub stays loaded underneath. OnSetPortrait redraws both
            // images when a change succeeds.
            SceneLoader.Instance.LoadScene(SceneName.ChangePortrait, LoadSceneMode.Additive, null);
        }


        private void OnExpPotionButtonClicked()
        {
            if (CurrentExpBuff != null)
            {
                // Only one potion can run at a time. A non-null buff means one is already counting
                // down.
                PopupManager.Instance.CreatePopup("Denied", "You already have an XP Potion activated!", null, false);
                return;
            }

            // The branches go in order. Owned potions are offered first, then a 10-gem purchase.
            // With neither, the consume request is sent anyway and OnConsumedXpPotion shows the
            // denial from the failed response.
            var expPotionCount = MeldaRa.PlayerItems.Instance.GetCurrencyItemQuantity(MeldaRa.ItemType.XpPotion);

            if (expPotionCount > 0)
            {
                UnityAction consumePotion = () =>
                {
                    // The response handler is attached only when the player confirms the popup.
                    // Cancelling leaves no subscription behind.
                    ClientContext.Default().TradeManager.OnConsumedItem += this.OnConsumedXpPotion;
                    ClientContext.Default().TradeManager.ConsumeXpPotion();
                };

                PopupManager.Instance.CreatePopup("ARE YOU SURE?", string.Format("Use XP Potion for 30m Double XP? (You have {0} XP Potions remaining)", expPotionCount), consumePotion);
            }
            else if (MeldaRa.PlayerItems.Instance.GetCurrencyItemQuantity(MeldaRa.ItemType.Gems) >= 10)
            {
                UnityAction consumePotion = () =>
                {
                    ClientContext.Default().TradeManager.OnConsumedItem += this.OnConsumedXpPotion;
                    ClientContext.Default().TradeManager.ConsumeXpPotion();
                };

                PopupManager.Instance.CreatePopup("ARE YOU SURE?", "Use 10 Gems for 30m Double XP?", consumePotion);
            }
            else
            {
                ClientContext.Default().TradeManager.OnConsumedItem += this.OnConsumedXpPotion;
                ClientContext.Default().TradeManager.ConsumeXpPotion();
            }
        }




        private void OnConsumedXpPotion(MeldaRa.TradeResponse response)
        {
            // Removing the handler first makes each subscription serve exactly one consume
            // response.
            ClientContext.Default().TradeManager.OnConsumedItem -= this.OnConsumedXpPotion;

            if (response.TradeResult == MeldaRa.TradeResult.Success)
            {
                // On success the buffs are fetched again. OnPersistantBuffs then picks up the new
                // ExpPotion buff and shows the panel with its countdown.
                ClientContext.Default().PlayerDataManager.OnPersistentBuffs += OnPersistantBuffs;
                ClientContext.Default().PlayerDataManager.GetPersistentBuffs();
            }
            else
            {
                PopupManager.Instance.CreatePopup("Denied", "Sorry, you have no XP Potions or gems!", null, false);
            }
        }

        private void OnPersistantBuffs()
        {
            // Unsubscribes on the first response, matching the one-shot subscriptions in Start and
            // OnConsumedXpPotion.
            ClientContext.Default().PlayerDataManager.OnPersistentBuffs -= OnPersistantBuffs;

            UpdateExpPotion();
        }

        private void OnGameInstallUpdated()
        {
            UpdatePlayerExperience();
        }

        private void OnNicknameChanged(GameInstallResponse response)
        {
            UpdateNicknameText();
        }

        private void OnIapBonusButtonClicked()
        {
            // Uses the same bundle search token as UpdateIapBonusButton. If no product matches,
            // the click does nothing.
            Product product = IapManager.Instance.GetUnityProductBySearchToken(ElibibleTypeToSearchStringMap.Values.First());

            if (product != null)
            {
                AnalyticsClient.OnScreenTransition("Home Screen", "Promo Bundle Panel for product: " + product.metadata.localizedTitle);
                IapManager.Instance.PromoPanelController.ShowPanel(product);
            }
        }

        private void OnPurchaseResult()
        {
            UpdateIapBonusButton();
        }

        private void OnNewsButtonClicked()
        {
            AnalyticsClient.OnScreenTransition("Home", "News");
            SceneLoader.Instance.LoadScene(SceneName.News, LoadSceneMode.Additive, null);
        }

        private void OnInboxButtonClicked()
        {
            AnalyticsClient.OnScreenTransition("Home", "Mailbox");

            // If the mailbox scene is already loaded, it is made active instead of being loaded a
            // second time.
            var scene = SceneManager.GetSceneByName(SceneName.Mailbox.ToString());

            bool isLoaded = scene.IsValid() && scene.isLoaded;
            if (isLoaded)
            {
                SceneManager.SetActiveScene(scene);
            }
            else
            {
                SceneLoader.Instance.LoadScene(SceneName.Mailbox, LoadSceneMode.Additive, null);
            }
        }

        private void OnSocialButtonClicked()
        {
            // Loaded in Single mode, so the hub scene is unloaded. The other buttons load their
            // screens additively.
            SceneLoader.Instance.LoadScene(SceneName.Friends, LoadSceneMode.Single, null);
        }

        private void OnGuildWarButtonPressed()
        {
            AnalyticsClient.OnScreenTransition("Home", "GuildWar");
            SceneLoader.Instance.LoadScene(SceneName.GuildWarActive, LoadSceneMode.Additive, null);
        }

        /// <summary>
        /// Handlers are attached each time the object is enabled and removed in OnDisable, so a
        /// disabled hub gets no updates. The unavailable-items request is sent after the mailbox
        /// handler is attached.
        /// </summary>
        private void OnEnable()
        {
            IapManager.Instance.onPurchaseResultUIEvent += OnPurchaseResult;
            ClientContext.Default().GameInstalls.OnCurrentUpdated += OnGameInstallUpdated;
            ClientContext.Default().PlayerDataManager.OnMailboxData += OnMailboxData;
            ClientContext.Default().PlayerDataManager.OnSetPortrait += OnSetPortrait;
            ClientContext.Default().QuestManager.onRewardCollected += OnQuestRewardCollected;
            ClientContext.Default().TradeManager.OnClaimItemResponse += OnClaimItem;
            AccountsController.Instance.OnGameInstallCommand += OnNicknameChanged;
            ClientContext.Default().PlayerDataManager.getUnavailableItems();
        }

        private void OnDisable()
        {
            IapManager.Instance.onPurchaseResultUIEvent -= OnPurchaseResult;
            ClientContext.Default().GameInstalls.OnCurrentUpdated -= OnGameInstallUpdated;
            ClientContext.Default().PlayerDataManager.OnMailboxData -= OnMailboxData;
            ClientContext.Default().PlayerDataManager.OnSetPortrait -= OnSetPortrait;
            ClientContext.Default().QuestManager.onRewardCollected -= OnQuestRewardCollected;
            ClientContext.Default().TradeManager.OnClaimItemResponse -= OnClaimItem;
            AccountsController.Instance.OnGameInstallCommand -= OnNicknameChanged;
        }

        private void OnQuestRewardCollected(MeldaRa.GameMessages.QuestResponse response)
        {
            UpdateMailboxNotifications();
        }

        private void OnClaimItem(MeldaRa.TradeResponse response)
        {
            UpdateMailboxNotifications();
        }

        private void OnSetPortrait(bool success)
        {
            if (success)
            {
                UpdateAvatarImages();
            }
        }

        private void OnMailboxData(IEnumerable<UnclaimedItem> items)
        {
            UpdateMailboxNotifications();
        }

        /// <summary>
        /// The badge count is the number of unavailable currency items. The badge hides at zero,
        /// and the child object named "NotificationText" shows the number.
        /// </summary>
        private void UpdateMailboxNotifications()
        {
            List<UnclaimedItem> notifications =
                MeldaRa.PlayerItems.Instance.GetUnavailableCurrencyItems(null).Select(ui => new UnclaimedItem(ui)).ToList();
            InboxNotifications.gameObject.SetActive(notifications.Count() > 0);
            InboxNotifications.transform.FindChild("NotificationText").GetComponent<Text>().text = notifications.Count().ToString();
        }

        private void CheckForBundlePopup()
        {
            // The last level is kept in a static on the shared panel controller, so it outlives
            // this hub instance. The promo runs only when the level has risen since that value was
            // stored.
            var previousLevel = ControlHubSharedPanelController.LevelAtLastHomeLoad;
            var currentLevel = GameInstalls.Current.Level;

            if(currentLevel > previousLevel)
            {
                // Only the current level is checked. Going from level 4 to 6 looks up the level 6
                // product and never the level 5 one.
                var productToOpen = IapManager.Instance.ProductOpenedAtThisLevel(currentLevel);
                // Stored before the null check. A level with no product is still recorded, so the
                // next load does not look it up again.
                ControlHubSharedPanelController.LevelAtLastHomeLoad = currentLevel; // Always do this so they never accidentally see it again

                if (productToOpen != null)
                {
                    IapManager.Instance.PromoPanelController.ShowPanel(productToOpen);
                }
            }
        }

        private void  OnGuildListResponse(bool success, string error, List<ClientGuild> clientGuilds)
        {
            guildNameText.text = string.Format("{0}", ClientContext.Default().GuildManager.GetPlayerGuild().Name);
        }

        private void UpdatePlayerGuildInfo()
        {
            if (ClientContext.Default().GuildManager.GetPlayerGuild() != null)
            {
                guildNameText.text = string.Format("{0}", ClientContext.Default().GuildManager.GetPlayerGuild().Name);
            }
            else
            {
                // A null guild means it has not been fetched yet, so a placeholder is shown.
                guildNameText.text = string.Format("{0}", "loading...");
            }
        }

        /// <summary>
        /// Returns experience earned within the current level. Level 1 starts from zero, so the
        /// total is returned as is. Example: if level 3 starts at 300 and the total is 450, the
        /// result is 150.
        /// </summary>
        private double GetCurrentXp(double currentTotalXp, int currentLevel)
        {
            if (currentLevel == 1)
            {
                return currentTotalXp;
            }

            return currentTotalXp - LevelProgression.GetPlayerLevelProgression().XpForLevel(currentLevel);
        }

        /// <summary>
        /// Returns the width of the current level band. Level 1 uses the level 2 threshold
        /// directly. Example: thresholds of 300 for level 3 and 600 for level 4 give 300 at level
        /// 3.
        /// </summary>
        private double GetTargetXp(double currentTotalXp, int currentLevel)
        {
            if (currentLevel == 1)
            {
                return LevelProgression.GetPlayerLevelProgression().XpForLevel(2);
            }

            return LevelProgression.GetPlayerLevelProgression().XpForLevel(currentLevel + 1) - LevelProgression.GetPlayerLevelProgression().XpForLevel(currentLevel);
        }

        private void UpdatePlayerExperience()
        {
            // The level comes from total experience through the progression table, not from a
            // stored level field. The label and bar therefore always agree with the experience
            // value.
            var currentLevel = (int)LevelProgression.GetPlayerLevelProgression().LevelForXp(GameInstalls.Current.Experience);
            var currentXp = GetCurrentXp(GameInstalls.Current.Experience, currentLevel);
            var targetXp = GetTargetXp(GameInstalls.Current.Experience, currentLevel);
            experienceNeededText.text = string.Format("{0}/{1}", Mathf.FloorToInt((float)currentXp), Mathf.CeilToInt((float) targetXp));
            // The bar's x-scale is the floored current value over the ceiled target, the same
            // numbers shown in the text. Example: 150/300 scales the bar to 0.5.
            experienceNeededImage.transform.localScale = new Vector2((float) Mathf.FloorToInt((float)currentXp) / Mathf.CeilToInt((float) targetXp), 1);
            playerLevelText.text = string.Format("LEVEL {0}", currentLevel);
        }

        private void UpdateStarterMissionGlow()
        {
            var sharedSystemPool = ClientContext.Default().EntityManager.GetSystemPool(GameInstalls.Current.Id);
            // Objectives are sorted by sequence number, so "next" below means the lowest-numbered
            // objective still needing action.
            var newPlayerObjectiveEntities = sharedSystemPool.NewPlayerObjectiveSystem.GetEntities().OrderBy(e => e.GetSequence().Number).ToList();
            // Matches the first objective that is either unfinished or finished without its
            // reward. If none match, including when the list is empty, every objective is done and
            // rewarded.
            var nextObjectiveCompleteButNoReward =
                newPlayerObjectiveEntities.FirstOrDefault(e => (e.NewPlayerObjective.IsCompleted && !e.NewPlayerObjective.RewardGiven) || !e.NewPlayerObjective.IsCompleted);

            if (nextObjectiveCompleteButNoReward == null)
            {
                // With nothing left to do, both the missions button and its glow are hidden.
                StartMissionsButton.gameObject.SetActive(false);
                StarterMissionsGlowImage.gameObject.SetActive(false);
            }
            else
            {
                // The glow signals a reward waiting to be claimed. It turns on if any objective in
                // the list is completed without its reward.
                var nextCompletedObjective = newPlayerObjectiveEntities.FirstOrDefault(e => e.NewPlayerObjective.IsCompleted && !e.NewPlayerObjective.RewardGiven);
                StarterMissionsGlowImage.gameObject.SetActive(nextCompletedObjective != null);
            }
        }

        public void UpdateNicknameText()
        {
            // The nickname is always shown upper-cased. OnNicknameChanged calls this again after
            // an account command response.
            playerNameText.text = string.Format("{0}", GameInstalls.Current.Nickname.ToUpper());
        }

        private void LoadPveGroupFinder()
        {
            AnalyticsClient.OnScreenTransition("Home", "PvE GroupFinder");
            // Unlike the additive loads above, this plain LoadScene call replaces the hub scene.
            SceneManager.LoadScene(SceneName.PveGroupFinder.ToString());
        }

        private void OnStartMissionsButtonClicked()
        {
            SceneManager.LoadScene(SceneName.StarterMissions.ToString());
        }

        private void QuickPveBattle()
        {
            ClientContext.Default().GameManager.SetSelectedGameType(GameType.Pve);
            GameController.LoadPveGame(false);
        }

        private void QuickPvpBattle()
        {
            ClientContext.Default().GameManager.SetSelectedGameName(Defaults.DefaultPvpGameName);
            ClientContext.Default().GameManager.SetSelectedGameType(GameType.Pvp);
            GameController.LoadPveGame(false);
        }
    }
}
