/*
 * Drives the panel shared by the control hub scenes: gold and gem counters, chat and task badges,
 * and a row of bottom tabs that load scenes. Awake fills a scene-to-button map, seeds the
 * displayed currency from player data and starts a coroutine that polls chat unread counts. Item
 * updates change only the target amounts, and Update eases the displayed numbers toward them each
 * frame while re-counting claimable tasks every 0.2 seconds. The highlighted tab comes from the
 * active scene's name, with sub-scenes mapped to the tab they belong under.
 */
using Facebook.Unity;
using MeldaRa;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
	public class ControlHubSharedPanelController : MonoBehaviour
	{
		[SerializeField]
		private Text goldText;
		[SerializeField]
		private Text gemsText;
		[SerializeField]
		private Text chatNotificationsText;
		[SerializeField]
		private Button chatButton;
		[SerializeField]
		private Button settingsButton;
		[SerializeField]
		private Button iapButton;
		[SerializeField]
		private Button goldShopButton;

		[SerializeField]
		private Button homeButton;
		[SerializeField]
		private Button questsButton;
		[SerializeField]
		private Button cardsButton;
		[SerializeField]
		private Button megacorpButton;
		[SerializeField]
		private Button tasksButton;
		[SerializeField]
		private Button recruitButton;

		[SerializeField]
		private Image QuestsGlowImage;

		[SerializeField]
		private Image TaskNotificationImage;
		[SerializeField]
		private Text TaskNotificationText;
		/// <summary>
		/// Holds the Time.time after which Update next recounts the task badge; starting at 0 makes
		/// the first Update recount at once.
		/// </summary>
		private float TaskNotificationTimer;

		[SerializeField]
		private Sprite tabActiveSprite;
		[SerializeField]
		private Sprite tabNotActiveSprite;
		[SerializeField]
		private Sprite tabDisabledSprite;

		[SerializeField]
		private ParticleSystem CollectGoldParticles;
		[SerializeField]
		private ParticleSystem CollectGemsParticles;

		/// <summary>
		/// The current values are what the labels show, and the target values are the latest
		/// quantities from player data; Update moves current toward target so the counters roll
		/// instead of jumping.
		/// </summary>
		private float currentGoldAmount;
		private float currentGemsAmount;
		private float targetGoldAmount;
		private float targetGemsAmount;

		/// <summary>
		/// Filled only by RegisterBottomPanelButtons; Dictionary.Add throws on a repeated key, so
		/// each scene can map to one button.
		/// </summary>
		private Dictionary<SceneName, Button> bottomTabButtons = new Dictionary<SceneName, Button>();

		public static int LevelAtLastHomeLoad = 1;

		public void PlayCollectedGoldParticles()
		{
			CollectGoldParticles.Play();
		}

		public void PlayCollectedGemsParticles()
		{
			CollectGemsParticles.Play();
		}

		private void Awake()
		{
			// This must run before ShowActiveTab, which indexes bottomTabButtons and would throw
			// on a missing key.
			RegisterBottomPanelButtons();
			SetupCurrencyValues();

			// This is a second listener on cardsButton besides the scene load; clearing the flag
			// makes CardInventory count as the cards tab in GetSceneNameParentFromActiveScene.
			cardsButton.onClick.AddListener(() =>
				{
					MyCardInventoryController.IsGuildShop = false;
				});

			goldShopButton.onClick.AddListener(OnGoldShopButtonClicked);

			iapButton.onClick.AddListener(OnIapButtonClicked);

			settingsButton.onClick.AddListener(OnSettingsButtonClicked);

			ShowActiveTab();

			// The resolved tab is Home for the Home scene, for PveGroupFinder and for any scene
			// not mapped to another tab, so quests are requested in all of these.
			if (GetSceneNameFromActiveScene() == SceneName.Home)
			{
				ClientContext.Default().PlayerDataManager.GetPlayerQuests();
			}

			// The coroutine keeps running as long as a ChatController instance exists.
			StartCoroutine(UpdateChatNotificationsCo());
		}

		private void SetupCurrencyValues()
		{
			currentGoldAmount = ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.Gold);
			currentGemsAmount = ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.Gems);

			// Setting target equal to current means Update starts with no animation.
			targetGoldAmount = currentGoldAmount;
			targetGemsAmount = currentGemsAmount;

			// "{0:n0}" rounds to a whole number with group separators, so 12345.6 shows as 12,346
			// in a culture that uses commas.
			goldText.text = string.Format("{0:n0}", currentGoldAmount);
			gemsText.text = string.Format("{0:n0}", currentGemsAmount);
		}

		/// <summary>
		/// Daily tasks count only when a reward is available and not yet collected; non-daily tasks
		/// count whenever a reward is available. The badge is hidden when the total is 0.
		/// </summary>
		private void UpdateTaskNotifications()
		{
			var questNotificationDisplays = new List<QuestDisplay>();
			var dailyTasks = ClientContext.Default().PlayerDataManager.GetDailyTaskQuests()
				.Select(q => new QuestDisplay(q));

			questNotificationDisplays.AddRange(dailyTasks.Where(x => !x.Quest.RewardsCollected && x.RewardAvailabile()).ToList());

			var nonDailyTasks = ClientContext.Default().PlayerDataManager.GetNonDailyTaskQuests()
				.Select(q => new QuestDisplay(q));

			questNotificationDisplays.AddRange(nonDailyTasks.Where(x => x.RewardAvailabile()).ToList());

			TaskNotificationImage.gameObject.SetActive(questNotificationDisplays.Count > 0);

			TaskNotificationText.text = string.Format("{0}", questNotificationDisplays.Count);
		}
			
		/// <summary>
		/// The loop ends, and the coroutine with it, once ChatController.Instance is null. Each
		/// pass writes the unread count and hides the badge's parent object when that count is 0.
		/// </summary>
		private IEnumerator UpdateChatNotificationsCo()
		{
			while (ChatController.Instance != null)
			{
				chatNotificationsText.text = ChatController.Instance.TotalUnreadMessages().ToString();

				chatNotificationsText.transform.parent.gameObject.SetActive(ChatController.Instance.TotalUnreadMessages() > 0);

				yield return new WaitForSeconds(.25f);
			}	
		}

		/// <summary>
		/// The subscription is removed in OnDisable, so a disabled panel receives no item updates.
		/// </summary>
		private void OnEnable()
		{
			PlayerItems.Instance.OnPlayerItemUpdate += OnPlayerItemUpdate;
		}

		private void OnDisable()
		{
			PlayerItems.Instance.OnPlayerItemUpdate -= OnPlayerItemUpdate;
		}
			
		private void Update()
		{
			// This throttles the task recount to at most once every 0.2 seconds of game time.
			if (TaskNotificationTimer < Time.time)
			{
				TaskNotificationTimer = Time.time + .2f;
				UpdateTaskNotifications();
			}

			if (currentGoldAmount != targetGoldAmount)
			{
                // Each second the step is four times the remaining gap plus 1000. A gap of 500
                // moves at 3000 per second, 50 per frame at 60 fps. Because MoveTowards never
                // overshoots, the value lands exactly on target and the inequality check then
                // stops the updates.
                float speed = Mathf.Abs(currentGoldAmount - targetGoldAmount) * 4f;

                currentGoldAmount = Mathf.MoveTowards(currentGoldAmount, targetGoldAmount, (speed + 1000) * Time.deltaTime);
	
				goldText.text = string.Format("{0:n0}", currentGoldAmount);
			}

			if (currentGemsAmount != targetGemsAmount)
			{
                float speed = Mathf.Abs(currentGemsAmount - targetGemsAmount) * 4f;
    
                currentGemsAmount = Mathf.MoveTowards(currentGemsAmount, targetGemsAmount, (speed + 1000) * Time.deltaTime);

				gemsText.text = string.Format("{0:n0}", currentGemsAmount);
			}
		}

		/// <summary>
		/// Both targets are re-read whatever item changed. Particles play only for a currency item
		/// whose new total is above the value currently displayed, so spending plays none.
		/// </summary>
		public void OnPlayerItemUpdate(PlayerItem item, int quantity)
		{
			targetGoldAmount = ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.Gold);
			targetGemsAmount = ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.Gems);

			if (item.PlayerItemType == PlayerItemType.Currency)
			{
				if (item.Item.ItemType == ItemType.Gold && targetGoldAmount > currentGoldAmount)
				{
					this.PlayCollectedGoldParticles();
				}
				else if (item.Item.ItemType == ItemType.Gems && targetGemsAmount > currentGemsAmount)
				{
					this.PlayCollectedGemsParticles();
				}
			}
		}

		private void OnGoldShopButtonClicked()
		{
			// Two transitions are recorded: one with a null source and one from the active scene's
			// name.
			AnalyticsClient.OnScreenTransition(null, "GoldShop");
			ChatController.Instance.CloseChat();

			AnalyticsClient.OnScreenTransition(SceneManager.GetActiveScene().name, "IAP Screen");
			// An additive load keeps the current scene loaded beneath the gold shop.
			SceneLoader.Instance.LoadScene(SceneName.GoldShop, LoadSceneMode.Additive);
		}

		private void OnIapButtonClicked()
		{
			AnalyticsClient.OnScreenTransition(null, "Iap");
			ChatController.Instance.CloseChat();

			// Runs once the Iap scene has loaded. FindObjectOfType returns null when no active
			// IapSceneController exists, and the ShowPanel call then throws.
			Action<SceneName> onSceneLoaded = (SceneName sName) =>
			{
				var controller = FindObjectOfType<IapSceneController>();
				controller.ShowPanel();
			};

			AnalyticsClient.OnScreenTransition(SceneManager.GetActiveScene().name, "IAP Screen");
			SceneLoader.Instance.LoadScene(SceneName.Iap, LoadSceneMode.Additive, onSceneLoaded);
		}

		private void OnSettingsButtonClicked()
		{
			AnalyticsClient.OnScreenTransition(null, "Settings");
			ChatController.Instance.CloseChat();
			// The mode is set before the load, so it is already in place when the Settings scene
			// opens.
			SettingsController.SettingsMode = SettingsMode.Menu;
			SceneLoader.Instance.LoadScene(SceneName.Settings, LoadSceneMode.Additive);
		}

		private void OnClickedChat()
		{ 
			AnalyticsClient.OnScreenTransition(null, "Chat");
		
			ChatController.Instance.ToggleChat();
		}


		/// <summary>
		/// Every tab button loads its scene in Single mode, which replaces all loaded scenes. The
		/// chat badge child is looked up by name and starts hidden until the chat coroutine shows
		/// it.
		/// </summary>
		private void RegisterBottomPanelButtons()
		{
			bottomTabButtons.Add(SceneName.Home, homeButton);
			bottomTabButtons.Add(SceneName.Quests, questsButton);
			bottomTabButtons.Add(SceneName.CardInventory, cardsButton);
			bottomTabButtons.Add(SceneName.GuildHub, megacorpButton);
			bottomTabButtons.Add(SceneName.Tasks, tasksButton);
			bottomTabButtons.Add(SceneName.Shop, recruitButton);

			homeButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.Home, LoadSceneMode.Single));
			questsButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.Quests, LoadSceneMode.Single));
			cardsButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.CardInventory, LoadSceneMode.Single));
			megacorpButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.GuildHub, LoadSceneMode.Single));
			tasksButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.Tasks, LoadSceneMode.Single));
			recruitButton.onClick.AddListener(() => SceneLoader.Instance.LoadScene(SceneName.Shop, LoadSceneMode.Single));
			chatButton.onClick.AddListener(OnClickedChat);
			chatButton.transform.FindChild("ChatNotification").gameObject.SetActive(false);
		}
			
		private void ShowActiveTab()
		{
			// Every tab is reset to normal scale and the inactive sprite, so only one tab stays
			// highlighted.
			foreach (var button in bottomTabButtons.Values)
			{
				button.transform.localScale = Vector3.one;
				button.image.sprite = tabNotActiveSprite;
			}

			Button activeTabButton = bottomTabButtons[GetSceneNameFromActiveScene()];
			activeTabButton.image.sprite = tabActiveSprite;
			// The active tab is enlarged by 10% in x and y only.
			activeTabButton.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);

			// The quests glow shows only on the Home tab, after the menu tutorials have been
			// viewed, while the player's level is below 5.
			QuestsGlowImage.gameObject.SetActive(MenuTutorialController.HasViewedMenuTutorials() && GetSceneNameFromActiveScene () == SceneName.Home && GameInstalls.Current.Level < 5);
		}
			
		private SceneName GetSceneNameFromActiveScene()
		{
			var sceneName = SceneManager.GetActiveScene().name.ToSceneName();

			// CardInventory is excluded here because both the cards tab and the guild shop use it;
			// the parent lookup decides between them.
			if (bottomTabButtons.ContainsKey(sceneName) && sceneName != SceneName.CardInventory)
			{
				return sceneName;
			}

			return GetSceneNameParentFromActiveScene(sceneName);
		}

		/// <summary>
		/// Examples: GuildAdmin resolves to GuildHub, EventRankings to Quests, and CardInventory
		/// with IsGuildShop true to GuildHub. Any scene that is not listed falls through to Home.
		/// </summary>
		private SceneName GetSceneNameParentFromActiveScene(SceneName sceneName)
		{
			if (sceneName == SceneName.CardInventory)
			{
				return MyCardInventoryController.IsGuildShop ? SceneName.GuildHub : SceneName.CardInventory;
			}
			else
			{
				switch (sceneName)
				{
					case SceneName.EventPage:
					case SceneName.EventRewards:
					case SceneName.EventRankings:
						return SceneName.Quests;
					case SceneName.GuildMembers:
					case SceneName.GuildBrowse:
					case SceneName.GuildRankings:
					case SceneName.GuildWarActive:
					case SceneName.GuildCampus:
					case SceneName.GuildNewParty:
					case SceneName.GuildSeasonRewards:
					case SceneName.GuildMembersShop:
					case SceneName.GuildAdmin:
						return SceneName.GuildHub;
					case SceneName.PveGroupFinder:
						return SceneName.Home;

				}
			}
				
			return SceneName.Home;
		}
	}
}
