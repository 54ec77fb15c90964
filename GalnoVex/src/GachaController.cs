/*
 * Runs a Unity summon screen with a normal mode and a time-limited special mode. Start wires the
 * mode-switch and details buttons, classifies the views by step count, builds the featured cards,
 * then calls PopulateScreen, which prices each purchase panel from the shared system pool. A click
 * on a panel runs the handler installed by SetGachaButtonGraphics, which leads to Purchase;
 * Purchase subscribes OnGachaPurchase to the trade manager's response event before sending the
 * request. OnGachaPurchase unsubscribes, builds and sorts the results, and starts a result display
 * picked by the highest star rating; Update then advances the reveal on each click.
 */
using MeldaRa;
using MeldaRa.Ecs;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GachaController : MonoBehaviour
	{
		[SerializeField] private AnimationPlayerHelper AnimationHelper;
		[SerializeField] private Button ModeSwitchRightButton;
		[SerializeField] private Button ModeSwitchLeftButton;
		[SerializeField] private Animation ModeSwitchAnimation;
		[SerializeField] private Text[] SpecialGachaTimeLeftText;
		[SerializeField] private Button[] SpecialGachaDetailsButton;
		[SerializeField] private GachaSpecialDetailsPopup GachaSpecialDetailsPopup;
		[SerializeField] private ScrollSnapController NormalScrollSnapController;
		[SerializeField] private ScrollSnapController SpecialScrollSnapController;

		[SerializeField] private PurchaseItemPanel[] SpecialSinglePullButtons;
		[SerializeField] private PurchaseItemPanel[] SpecialMultiPullButtons;

		[SerializeField] private MyCardDisplay MyCardDisplayPrefab;
		[SerializeField] private GameObject GetCardsPanel;
		[SerializeField] private List<GameObject> HideOnPurchaseObjects;
		[SerializeField] private PurchaseItemPanel SingleItemPullPanel;
		[SerializeField] private PurchaseItemPanel MultiItemPullPanel;
		[SerializeField] private ControlHubSharedPanelController SharedPanel;
		[SerializeField] private GachaCardDisplayController GachaCardDisplayController;
		[SerializeField] private List<GachaPullResultDisplay> PullResultDisplays;
		[SerializeField] private GameObject LoadingGo;
		[SerializeField] private CanvasGroup SpecialGachaCanvasGroup;

		/// <summary>
		/// Filled by OnGachaPurchase for each successful purchase and handed to the card display by
		/// OnAnimationFinish.
		/// </summary>
		List<GachaResultContainer> GachaResultContainers;
		/// <summary>
		/// The result display picked for the latest pull; Update destroys its GameObject when a
		/// click skips the animation.
		/// </summary>
		GachaPullResultDisplay GachaPullResultDisplay;
		private Coroutine GetCardsFancyCoroutine;
		private Vector3 GetCardsMainCardLocalPosition;
		private Vector3 GetCardsMainCardLocalScale;
		/// <summary>
		/// Starts false, so special mode is assumed until PopulateScreen finds no active special
		/// view or shows the tutorial.
		/// </summary>
		bool InNormalMode = false;

		GachaView NormalGachaView;
		GachaView SpecialGachaView;

		public enum GachaType
		{
			Staff = 0,
			Executive = 1
		}

		private void Start()
		{
			AudioManager.Instance.PlayMusic(MusicClip.RecruitScreen);
			foreach (var button in SpecialGachaDetailsButton)
			{
				button.onClick.AddListener(OnSpecialGachaDetailsButtonClicked);
			}

			// Acts only from normal mode and only while no switch animation is playing; the flag
			// flips as soon as Play is called, not when the animation ends.
			ModeSwitchRightButton.onClick.AddListener(() =>
			{
				if (!ModeSwitchAnimation.isPlaying
				&& InNormalMode)
				{
					ModeSwitchAnimation.Play("GachaModeSwitchToSpecial");
					InNormalMode = false; ;
				}
			});

			ModeSwitchLeftButton.onClick.AddListener(() =>
			{
				if (!ModeSwitchAnimation.isPlaying
				&& !InNormalMode)
				{
					ModeSwitchAnimation.Play("GachaModeSwitchToNormal");
					InNormalMode = true;
				}
			});

			// The first view with exactly one step counts as normal and the first with more than
			// one as special; either stays null if no view matches.
			NormalGachaView = GachaView.GachaViews().FirstOrDefault(view => view.GachaSteps().Count == 1);
			SpecialGachaView = GachaView.GachaViews().FirstOrDefault(view => view.GachaSteps().Count > 1);

			CreateNormalFeaturedCards();

			// Keeps the special group invisible until PopulateScreen sets its alpha back to 1.
			SpecialGachaCanvasGroup.alpha = 0;

			PopulateScreen();
		}

		private void OnSpecialGachaDetailsButtonClicked()
		{
			// The popup title is built from the special multi-pull's end time: date, upper-cased
			// weekday and time of day, all in the current culture.
			FunTime specialEndTime = new FunTime(SpecialGachaView.MultiPull.TimePeriod.End);

			string title = string.Format("{0} {1} {2}",
					specialEndTime.CurrentDateTime.Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat),
					specialEndTime.CurrentDateTime.Date.ToString("ddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat).ToUpper(),
					specialEndTime.CurrentDateTime.TimeOfDay.ToString("HH:mm", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat));

			GachaSpecialDetailsPopup.Show(title, SpecialGachaView.MultiPull.Gacha.Description, SpecialGachaView.MultiPull.Gacha.GetFeaturedCards());
		}

		private void PopulateScreen()
		{
			// System state is looked up per current game install; SetGachaButtonGraphics repeats
			// this lookup itself.
			SharedSystemPool pool = ClientContext.Default().EntityManager.GetSystemPool(GameInstalls.Current.Id);
			LoadingGo.SetActive(false);

			SpecialGachaCanvasGroup.alpha = 1;

			if (NormalGachaView != null)
			{
				GachaStep normalSinglePullGachaStep = GetCurrentStepForGacha(pool, NormalGachaView.SinglePull.Id);
				GachaStep normalMultiPullGachaStep = GetCurrentStepForGacha(pool, NormalGachaView.MultiPull.Id);

				SetGachaButtonGraphics(NormalGachaView.SinglePull.Id, NormalGachaView.SinglePull, SingleItemPullPanel);
				SetGachaButtonGraphics(NormalGachaView.MultiPull.Id, NormalGachaView.MultiPull, MultiItemPullPanel);
			}

			if (SpecialGachaView != null
			&& SpecialGachaView.IsActive())
			{
				List<SharedEntity> Steps = pool.GachaSystem.GetGachaStepsForEntity(SpecialGachaView.MultiPull.Id);

				// The step index selects which special button pair, time text and scroll page are
				// used, so each of those arrays needs at least index+1 entries; for example, index
				// 2 drives the third panel of each.
				int currentStepIndex = pool.GachaSystem.GetCurrentGachaStepIndex(SpecialGachaView.MultiPull.Id);

				GachaStep specialSinglePullGachaStep = GetCurrentStepForGacha(pool, SpecialGachaView.SinglePull.Id);
				GachaStep specialMultiPullGachaStep = GetCurrentStepForGacha(pool, SpecialGachaView.MultiPull.Id);

				SetGachaButtonGraphics(SpecialGachaView.SinglePull.Id, SpecialGachaView.SinglePull, SpecialSinglePullButtons[currentStepIndex]);
				SetGachaButtonGraphics(SpecialGachaView.MultiPull.Id, SpecialGachaView.MultiPull, SpecialMultiPullButtons[currentStepIndex]);

				FunTime specialEndTime = new FunTime(SpecialGachaView.MultiPull.TimePeriod.End);

				SpecialGachaTimeLeftText[currentStepIndex].text = string.Format("{0} {1}",
					specialEndTime.CurrentDateTime.Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat),
					specialEndTime.CurrentDateTime.Date.ToString("ddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat).ToUpper());

				SpecialScrollSnapController.LerpToPage(currentStepIndex);
			}
			else
			{
				// With no active special view, the screen is forced into normal mode.
				ModeSwitchAnimation.Play("GachaModeShowNormal");
				InNormalMode = true;
			}

			// A first visit that shows this scene's tutorial also forces normal mode, even when a
			// special view is active.
			if (!MenuTutorialController.DidSkipMenuTutorials())
			{
				if (!MenuTutorialController.HasViewed(SceneManager.GetActiveScene().name))
				{
					MenuTutorialController.Instance.Show(SceneManager.GetActiveScene().name);
					ModeSwitchAnimation.Play("GachaModeShowNormal");
					InNormalMode = true;
				}
			}

			// The right switch button is shown only while an active special view exists, and it is
			// only updated when normal mode ends up shown.
			if (InNormalMode)
			{
				ModeSwitchRightButton.gameObject.SetActive(SpecialGachaView != null && SpecialGachaView.IsActive());
			}
		}

		private GachaStep GetCurrentStepForGacha(SharedSystemPool pool, long gachaId)
		{
			return pool.GachaSystem.GetCurrentStepForGacha(gachaId).GachaStep;
		}

		/// <summary>
		/// The displayed price is chosen as follows: if the current step has no Gems price, the
		/// premium price is shown; otherwise the Gems price is shown when the player holds enough
		/// Gems, and the premium price when they do not. For example, with a Gems price of 1 and 0
		/// Gems held, the panel shows the premium icon and quantity.
		/// </summary>
		private void SetGachaButtonGraphics(long gachaId, SharedEntity gacha, PurchaseItemPanel itemPanel)
		{
			SharedSystemPool systemPool = ClientContext.Default().EntityManager.GetSystemPool(GameInstalls.Current.Id);
			SharedEntity gachaStep = systemPool.GachaSystem.GetCurrentStepForGacha(gacha.Id);

			Item item = new Item(); ;
			if (!gachaStep.CurrencyPrice.CurrencyPrices().Exists(x => x.ItemType == ItemType.Gems))
			{
				int gemPrice = gachaStep.CurrencyPrice.CurrencyPrices().FirstOrDefault(x => x.ItemType == ItemType.PremiumCurrencyItem).Quantity;
				item.ItemType = ItemType.PremiumCurrencyItem;
				item.Quantity = gemPrice;
			}
			else
			{
				int ticketPrice = gachaStep.CurrencyPrice.CurrencyPrices().FirstOrDefault((x) => x.ItemType == ItemType.Gems).Quantity;

				if (PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.Gems) >= ticketPrice)
				{
					item.ItemType = ItemType.Gems;
					item.Quantity = ticketPrice;
				}
				else
				{
					ticketPrice = gachaStep.CurrencyPrice.CurrencyPrices().FirstOrDefault(x => x.ItemType == ItemType.PremiumCurrencyItem).Quantity;
					item.ItemType = ItemType.PremiumCurrencyItem;
					item.Quantity = ticketPrice;
				}
			}

			var icon = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(item.ItemType, ItemDisplayImageType.Medium);
			itemPanel.PopulatePanel(icon, item.Quantity);
			// The handler repeats the price choice at click time using the player's current Gems
			// balance, so it can differ from what the panel displayed when it was populated.
			itemPanel.OnPuchaseButtonClicked = new PurchaseItemPanel.OnPuchaseButtonClickedEvent(() =>
			{
				PlayerItemDef itemDef = gachaStep.CurrencyPrice.CurrencyPrices().FirstOrDefault(x => x.ItemType == ItemType.PremiumCurrencyItem);
				if (gachaStep.CurrencyPrice.CurrencyPrices().Exists(x => x.ItemType == ItemType.Gems))
				{
					int ticketPrice = gachaStep.CurrencyPrice.CurrencyPrices().FirstOrDefault((x) => x.ItemType == ItemType.Gems).Quantity;
					if (PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.Gems) >= ticketPrice)
					{
						itemDef = gachaStep.CurrencyPrice.CurrencyPrices().FirstOrDefault((x) => x.ItemType == ItemType.Gems);
					}
				}

				// The Gems path asks for confirmation before buying. The premium path buys at once
				// if the balance covers the price. Otherwise the player is offered the IAP scene.
				if (itemDef.ItemType == ItemType.Gems)
				{
					UnityAction callback = () =>
					{
						Purchase(gacha.Id, CurrencyPricePref.UseTickets);
						// The loading indicator and disabled panel stay that way until
						// OnGachaPurchase hides the loading indicator; the buttons are re-enabled
						// either by the reveal finishing or by a failed response.
						LoadingGo.SetActive(true);
						itemPanel.SetButtonInteractableState(false);
					};
					string title = String.Format("USE {0}?", itemDef.ItemType.ToString()).ToUpper();
					PopupManager.Instance.CreatePopup(title, String.Format("Use a Summon Ticket?\nSummon Tickets Remaining: {0}", PlayerItems.Instance.GetCurrencyItemQuantity(itemDef.ItemType)), callback, true, null, null, "OK");

				}
				else if (PlayerItems.Instance.GetCurrencyItemQuantity(ItemType.PremiumCurrencyItem) >= itemDef.Quantity)
				{
					Purchase(gachaId, CurrencyPricePref.UsePremium);
					LoadingGo.SetActive(true);
					itemPanel.SetButtonInteractableState(false);
				}
				else
				{
					UnityAction callback = () =>
					{
						// Runs once the IAP scene has loaded additively, then finds that scene's
						// controller and opens its panel.
						Action<SceneName> onSceneLoaded = (sName) =>
						{
							IapSceneController iapSceneController = FindObjectOfType<IapSceneController>();
							iapSceneController.ShowPanel();
						};

						AnalyticsClient.OnScreenTransition("Gacha Screen", "IAP Screen");
						global::SceneLoader.Instance.LoadScene(SceneName.Iap, LoadSceneMode.Additive, onSceneLoaded);
					};
					PopupManager.Instance.CreatePopup("GO TO GEM SHOP?", String.Format("Out of Gems, go to Gem Shop?"), callback, true, null, null, "OK");
				}
			});
		}

		/// <summary>
		/// Builds one unlevelled ClientCard per ability id, with card abilities first and executive
		/// abilities after them.
		/// </summary>
		private List<ClientCard> GetAllClientCards()
		{
			var abilityIds = new List<string>();
			abilityIds.AddRange(StaticData.CardAbilities.Select((CardAbility a) => a.id).ToList());
			abilityIds.AddRange(StaticData.ExecutiveAbilities.Select((ExecutiveAbility a) => a.id).ToList());
			return abilityIds.Select((string id) => new ClientCard() { AbilityId = id }).ToList();
		}

		private void CreateNormalFeaturedCards()
		{
			// Takes the first four executive cards and drops the second, leaving three displays;
			// RemoveAt throws if fewer than two executive cards exist.
			var cards = GetAllClientCards().Where((card) => card.IsExecutiveCard()).Take(4).ToList();
			cards.RemoveAt(1);
			foreach (ClientCard card in cards)
			{
				// Each clone is placed under the prefab's parent and then activated.
				var newInventoryCardDisplay = Instantiate(MyCardDisplayPrefab, MyCardDisplayPrefab.transform.parent);
				newInventoryCardDisplay.gameObject.SetActive(true);
				newInventoryCardDisplay.Show(card);
				newInventoryCardDisplay.HideLevelAndStats();
			}
		}

		/// <summary>
		/// Each click while the results panel is open advances the reveal by one stage. The first
		/// click skips the pull animation, the next finishes the card reveal, and a later one
		/// closes the panel and restores the buttons. Clicks are ignored while an object named
		/// ShopSinglePull(Clone) exists.
		/// </summary>
		private void Update()
		{
			if (GetCardsPanel.activeSelf
			&& Input.GetMouseButtonDown(0)
			&& GameObject.Find("ShopSinglePull(Clone)") == null)
			{
				if (AnimationHelper.IsAnimationRunning)
				{
					// Destroying the result display and calling OnAnimationFinish directly jumps
					// straight to the card reveal.
					Destroy(this.GachaPullResultDisplay.GameObject);
					OnAnimationFinish();
				}
				else if (GachaCardDisplayController.IsProcessing())
				{
					GachaCardDisplayController.FinishProcessing();
				}
				else
				{
					GetCardsPanel.SetActive(false);
					SetAllButtonStates(true);
					HideOnPurchaseObjects.ForEach(go => go.SetActive(true));
					if (!MenuTutorialController.HasViewed("RecruitToCardInventory"))
					{
						// The card-inventory tutorial is shown once, after the first closed result
						// panel.
						MenuTutorialController.Instance.Show("RecruitToCardInventory");
					}
				}
			}
		}

		private void OnAnimationFinish()
		{
			// Reached either from the animation helper's finish callback or from a skip in Update.
			GachaCardDisplayController.gameObject.SetActive(true);
			GachaCardDisplayController.ShowCards(GachaResultContainers);
		}

		/// <summary>
		/// Given to the result display as its callback: it disables every purchase button and
		/// registers OnAnimationFinish to run when the animator completes.
		/// </summary>
		private void RunningPullAnimSet(Animator anim)
		{
			SetAllButtonStates(false);
			AnimationHelper.AssignAnimator(anim, true, OnAnimationFinish);
		}

		void SetAllButtonStates(bool state)
		{
			SingleItemPullPanel.SetButtonInteractableState(state);
			MultiItemPullPanel.SetButtonInteractableState(state);

			foreach (var button in SpecialSinglePullButtons)
			{
				button.SetButtonInteractableState(state);
			}

			foreach (var button in SpecialMultiPullButtons)
			{
				button.SetButtonInteractableState(state);
			}
		}

		void Purchase(long gachaId, CurrencyPricePref currencyPricePref)
		{
			SetAllButtonStates(false);
			// Subscribing before sending ensures the response is handled; OnGachaPurchase removes
			// itself, so each purchase pairs one subscription with one removal.
			ClientContext.Default().TradeManager.OnGachaResponse += OnGachaPurchase;
			ClientContext.Default().TradeManager.GachaPurchase(gachaId, currencyPricePref);
		}

		private void OnGachaPurchase(TradeResponse response)
		{
			LoadingGo.SetActive(false);
			ClientContext.Default().TradeManager.OnGachaResponse -= OnGachaPurchase;
			if (response.TradeResult == TradeResult.Success)
			{
				if (response.Trade.GachaRequest.GachaRequestType == GachaRequestType.Purchase)
				{
					// Refreshes prices and the special step after the purchase; this also hides
					// the loading indicator and makes the special group visible.
					PopulateScreen();
					PlayerPrefs.SetInt(MenuTutorialController.ViewedMenuTutorialKey, 1);

					var results = response.Trade.GachaResponse.GachaResult.RollResults;
					var itemsGranted = response.Trade.GachaResponse.GachaResult.ItemsGranted;
					GachaResultContainers = new List<GachaResultContainer>();
					foreach (var playerItem in results)
					{

						var resultContainer = new GachaResultContainer();
						resultContainer.ClientCard = new ClientCard { AbilityId = StaticData.GetPlayerAbilityById(playerItem.AbilityId).id };
						// First throws if no granted item matches the roll's id. Only non-card
						// grants get an Item; card results leave Item null.
						var itemGranted = itemsGranted.First(r => r.PlayerItemDefId == playerItem.Id);
						if (itemGranted.PlayerItemType != PlayerItemType.Card)
						{
							resultContainer.Item = new Item(itemGranted.Item.ItemType, itemGranted.Item.Quantity);
						}

						GachaResultContainers.Add(resultContainer);
					}

					StarRating highestStarReceived = StarRating.One;
					if (GachaResultContainers.Count > 0)
					{
						// The sort orders by (Item is null, star rating, executive) ascending and
						// then reverses the list. The result puts plain card results first,
						// highest stars first, with executive before staff at equal stars, and
						// item-bearing results last. For example, [3★ staff card, 5★ executive
						// card, 5★ result with Item] becomes [5★ executive, 3★ staff, 5★ with
						// Item].
						GachaResultContainers = GachaResultContainers.OrderBy(x => x.Item == null).ThenBy(x => x.ClientCard.GetAbility().StarRating).ThenBy(x => x.ClientCard.IsExecutiveCard()).Reverse().ToList();
						// The highest star is read from the first sorted entry, and it stays One
						// when there are no results.
						highestStarReceived = GachaResultContainers.First().ClientCard.GetAbility().StarRating;
					}
					GetCardsPanel.SetActive(true);

					// First throws if no configured display matches the rating.
					GachaPullResultDisplay = PullResultDisplays.First(d => d.StarRating == highestStarReceived);
					GachaPullResultDisplay.OnRunningAnimSet = RunningPullAnimSet;
					GachaPullResultDisplay.ShowResult();

					GachaCardDisplayController.gameObject.SetActive(true);
					// The card display is cleared now and filled later by OnAnimationFinish.
					GachaCardDisplayController.Clear();

					HideOnPurchaseObjects.ForEach(go => go.SetActive(false));
				}
			}
			else
			{
				// On failure, the buttons come back immediately; the loading indicator was already
				// hidden above.
				SetAllButtonStates(true);
				Debug.Log(response.Error);
			}
		}
	}
}
