using System;
using System.Collections;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using DigitalRuby.Tween;

namespace GalnoVex
{
	/// <summary>
	/// The Tile Controller handles the logic of the sprites that represent the tiles in the match
	/// 3.  It answers questions like which tile type to use, if they are a special tile, special
	/// tiles type, etc.
	/// </summary>
	public class TileController : MonoBehaviour
	{
		/// <summary>
		/// Used to give each tile object a unique name; it is shared by all instances and only ever
		/// counts up.
		/// </summary>
		public static int NextControllerId = 1;

		public static Dictionary<string, TileController> TileControllersByName = new Dictionary<string, TileController>();

		public global::MeldaRa.ClientModels.ClientTile Tile { get; private set; }
		[SerializeField] private Image TileImage;
		[SerializeField] private Image CardAvatarImage;
		[SerializeField] private Image OverlayImage;
		[SerializeField] private GameObject CountdownPanel;
		[SerializeField] private Text CountdownText;
		[SerializeField] private GameObject BlindEffect;
		[SerializeField] private CanvasGroup CanvasGroup;
		[SerializeField] private GameObject[] StarObjects;
		[SerializeField] private LongPressDetector LongPressDetector;

		private bool IsAnimating;
		private bool IsCountdownTile = false;
		private bool HasPlayedSpecialToBoardEffect = false;
		private bool Blinded = false;
		private int CountdownTurn = 0;
		private int OwnerId;
		private string AbilityId = String.Empty;

		private global::MeldaRa.TileType TileType;
		private global::MeldaRa.BmType BmType;
		private static Color ColorHidden = new Color(0, 0, 0, 0);

		private RectTransform ThisRectTransform;
		private BoardDisplay BoardDisplay;
		public int BoardId
		{
			get { return BoardDisplay.BoardId; }
		}
		private EffectPoolObject AbilityGlowEffect = null;
		private Vector3 StartingLocalScale = new Vector3();
		public Vector3 destructionWorldPosition { get; private set; }
		private bool IsShaking = false;

		private float InvalidPulseSize = 1.25f;
		private float InvalidPulseSpeed = 0.1f;

		void OnEnable()
		{
			SetVisibility(true);
		}

		public void DoInvalidPulse()
		{
			StartCoroutine(InvalidPulseCo());
		}

		public void Shake()
		{
			if (IsShaking == false)
			{
				IsShaking = true;
				StartCoroutine(ShakeCo());
			}
		}

		IEnumerator ShakeCo()
		{
			float ShakeTurn = 2.5f;
			for (int i = 0; i < 12; i++)
			{
				// Over twelve fixed steps the net rotation is zero: six steps of +2.5 degrees (i =
				// 0-2 and 9-11) and six of -2.5 degrees. The tile sways one way, then the other,
				// and ends where it started.
				transform.Rotate(0, 0, ((i < 3 || i >= 9) ? ShakeTurn : -ShakeTurn));
				yield return new WaitForFixedUpdate();
			}
			IsShaking = false;
		}

		public void SetVisibility(bool visible)
		{
			CanvasGroup.alpha = (visible == true) ? 1.0f : 0.0f;
		}

		IEnumerator InvalidPulseCo()
		{
			AudioManager.Instance.PlayEffect(SoundEffect.BattleTileSwapInvalid);
			transform.localScale = StartingLocalScale;
			yield return new WaitForFixedUpdate();

			Vector3 targetSize = StartingLocalScale * InvalidPulseSize;
			// Vector3.MoveTowards lands exactly on the target, so this loop ends. At a speed of
			// 0.1 per step, a unit scale reaches 1.25 in three fixed steps.
			while (transform.localScale != targetSize)
			{
				transform.localScale = Vector3.MoveTowards(transform.localScale, targetSize, InvalidPulseSpeed);
				yield return new WaitForFixedUpdate();
			}

			while (transform.localScale != StartingLocalScale)
			{
				// Shrinking back uses half the speed, so the return takes about twice as long as
				// the grow.
				transform.localScale = Vector3.MoveTowards(transform.localScale, StartingLocalScale, InvalidPulseSpeed / 2f);
				yield return new WaitForFixedUpdate();
			}
		}

		public string GetAbilityId()
		{
			return AbilityId;
		}

		public bool IsBlinded()
		{
			return Blinded;
		}

		public void Initialize(BoardDisplay display)
		{
			BoardDisplay = display;
			StartingLocalScale = transform.localScale;
			IsCountdownTile = false;
			CountdownTurn = 0;
			AbilityId = String.Empty;
			Blinded = false;
		}

		public bool IsVisibleOnScreen(Camera camera)
		{
			Vector3 WorldPosition = new Vector3();
			Vector3 ScreenPosition = new Vector3();
			WorldPosition = ThisRectTransform.position;
			//Always uses center of screen for Y Axis source
			Rect TileVisibility = camera.pixelRect;
			// Only the middle 68% of the camera's height counts as visible. For a 1000 px view,
			// that is 680 px starting 160 px up from the bottom.
			float BoardCut = 0.68f;
			float RangeAdjust = TileVisibility.height * (1.00f - BoardCut) / 2.0f;
			TileVisibility.height = TileVisibility.height * BoardCut;
			TileVisibility.position = TileVisibility.position + Vector2.up * RangeAdjust;

			ScreenPosition = camera.WorldToScreenPoint(WorldPosition);
			if (TileVisibility.Contains(ScreenPosition))
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		private void Awake()
		{
			// The name also serves as the key in TileControllersByName, so it must stay unique
			// while that entry is in use.
			gameObject.name = "TileController" + NextControllerId.ToString();
			TileControllersByName[gameObject.name] = this;
			NextControllerId++;
			ThisRectTransform = GetComponent<RectTransform>();

			LongPressDetector.AddLongPressAction(OnLongPress, true);
		}

		/// <summary>
		/// Determines whether this instance is special tile.
		/// </summary>
		/// <returns><c>true</c> if this instance is special tile; otherwise, <c>false</c>.</returns>
		public bool IsSpecialTile()
		{
			return TileType == MeldaRa.TileType.Card;
		}

		public void AddDestructionInfo(Vector3 position)
		{
			destructionWorldPosition = position;
		}


		/// <summary>
		/// Updates the display.
		/// </summary>
		/// <param name="immediately">Skips the glow and spawn effects.</param>
		public void UpdateDisplay(bool immediately = false)
		{
			// Whether or not the tile type has changed, we always off with deleting the glow effect as it might be referencing a
			// changed required BMType.
			if (AbilityGlowEffect != null)
			{
				// The glow is picked by BmType, so it is dropped before every redraw and replayed
				// only if the tile is still special.
				AbilityGlowEffect.ReturnToPool();
				AbilityGlowEffect = null;
			}

			TileImage.sprite = DynamicUI.Instance.GetGemFromBmType(BmType, IsSpecialTile());

			// Sets alternate image to either visible or hidden, depending on if it's a special tile
			CardAvatarImage.gameObject.SetActive(IsSpecialTile());
			CountdownPanel.SetActive(IsCountdownTile);

			HideItemStarRanks();
			if (IsSpecialTile())
			{
				ShowItemStarRank(AbilityId, OwnerId);
				CardAvatarImage.sprite = DynamicUI.Instance.GetItemAvatarSprite(AbilityId, OwnerId);

				EncounterData Encounter = StaticData.GetEncounterByName(ClientContext.Default().ClientGame.Name);

				// Do not show special tile if monster item in Quest Mode
				bool isMonsterQuestItem = (ClientContext.Default().ClientGame.GameType == GameType.QuestMode && Encounter.AbilityIds.Contains(AbilityId));
				if (!isMonsterQuestItem)
				{
					// Monster-owned tiles are never friendly; for players, the tile is friendly
					// when the owner's team is the local player's team.
					bool isFriendlySpecialTile = !Defaults.MonsterIdRange.Contains(OwnerId)
						&& ClientContext.Default().ClientGame.GetPlayerTeam(OwnerId).Id == ClientContext.Default().ClientGame.GetPlayerTeam().Id;
					OverlayImage.sprite = DynamicUI.Instance.GetItemOverlaySprite(isMonsterQuestItem, isFriendlySpecialTile);
					OverlayImage.gameObject.SetActive(true);
				}
				else
				{
					OverlayImage.gameObject.SetActive(false);
				}

				if (!immediately)
				{
					AbilityGlowEffect = ParticleEffectsController.instance.PlayAbilityGlowEffect(BmType, transform);
					// The spawn effect and its sound play only once for this controller, no matter
					// how many times the display is redrawn.
					if (HasPlayedSpecialToBoardEffect == false)
					{
						HasPlayedSpecialToBoardEffect = true;
						ParticleEffectsController.instance.PlaySpecialTileSpawnedOnBoardEffect(this);
						AudioManager.Instance.PlayEffect(SoundEffect.BattleSpecialTileCreated);
					}
				}
			}

			// Sets Blinded overlay
			SetBlindedEffect();

			UpdateCountdownObjects();
		}

		/// <summary>
		/// Set End Star ranking for ability card
		/// </summary>
		/// <param name="abilityId"></param>
		/// <param name="ownerId"></param>
		private void ShowItemStarRank(string abilityId, int ownerId)
		{
			if(ClientContext.Default().ClientGame.GameType == GameType.QuestMode && StaticData.GetAbilityById(abilityId).TileImage == MeldaRa.TileImage.CRYSTAL_FEARED)
			{ // This item is to alert Player of a monster ability. Do not put stars on it
				return;
			}

			// Monster-owned items keep a rank of 0, so all their stars stay hidden.
			int starRank = 0;
			if(!Defaults.MonsterIdRange.Contains(ownerId))
			{
				CardAbility ability = StaticData.GetCardAbilityById(abilityId);
				if(ability == null)
				{
					Debug.LogError("Trouble getting star rank for abilityId: " + abilityId);
					starRank = default(StarRating).ToInt();
				}
				else
				{
					starRank = ability.StarRating.ToInt();
				}
			}

			for (int i = 0; i < StarObjects.Length; i++)
			{
				// Star i is shown only when i is below the rank, so a rank of 3 shows stars 0-2.
				StarObjects[i].SetActive(i < starRank);
			}
		}

		/// <summary>
		/// Hide star rank objects
		/// </summary>
		private void HideItemStarRanks()
		{
			foreach(GameObject starObj in StarObjects)
			{
				starObj.SetActive(false);
			}
		}

		private void SetBlindedEffect()
		{
			BlindEffect.gameObject.SetActive(Blinded);
			if (Blinded)
			{
				// When blinded, the images are made fully transparent instead of being disabled,
				// so the layout stays the same.
				TileImage.color = ColorHidden;
				CardAvatarImage.color = ColorHidden;
				OverlayImage.color = ColorHidden;
			}
			else
			{
				TileImage.color = Color.white;
				CardAvatarImage.color = Color.white;
				OverlayImage.color = Color.white;
			}
		}

		public void UpdateTileFromSetAsSpecialTile(TileUpdate tileUpdate, bool immediately = false)
		{
			// Only ActivateAt values from 1 to 999 count as countdown turns. Anything else leaves
			// the tile without a countdown.
			IsCountdownTile = (tileUpdate.ActivateAt > 0 && tileUpdate.ActivateAt < 1000);
			if (IsCountdownTile)
			{
				// Turns left until activation, never below zero. Activating at turn 12 from turn 9
				// shows 3.
				CountdownTurn = (int)(tileUpdate.ActivateAt - ClientContext.Default().TurnStateHandler.CurrentTurnUpdate.Turn);
				CountdownTurn = Mathf.Max(CountdownTurn, 0);
				Tile.ActivateAt = tileUpdate.ActivateAt;
			}

			AbilityId = tileUpdate.AbilityId;
			Tile.AbilityId = tileUpdate.AbilityId;

			BmType = tileUpdate.BmType;
			Tile.bmType = tileUpdate.BmType;

			TileType = tileUpdate.TileType;
			Tile.tileType = tileUpdate.TileType;

			OwnerId = tileUpdate.OwnerId;
			Tile.OwnerId = tileUpdate.OwnerId;

			// Both the controller's copy and the shared Tile must be updated before the redraw,
			// because UpdateDisplay reads the controller's fields.
			UpdateDisplay(immediately);
		}

		/// <summary>
		/// Updates the tile from create activity.
		/// </summary>
		/// <param name="clientTile">Client tile.</param>
		public void UpdateTileFromCreateActivity(global::MeldaRa.ClientModels.ClientTile clientTile, bool immediately = false)
		{
			// The Tile reference is replaced here, so the assignments that follow also write into
			// the passed-in object.
			Tile = clientTile;
			Tile.Id = clientTile.Id;

			OwnerId = clientTile.OwnerId;
			Tile.OwnerId = clientTile.OwnerId;
			
			BmType = clientTile.bmType;
			Tile.bmType = clientTile.bmType;
			
			TileType = clientTile.tileType;
			Tile.tileType = clientTile.tileType;

			UpdateDisplay(immediately);
		}

		/// <summary>
		/// Updates the tile from board create.
		/// </summary>
		/// <param name="tile">Tile.</param>
		public void UpdateTileFromBoardCreate(ClientTile tile, bool immediately = false)
		{
			Tile = tile;
			IsCountdownTile = (tile.ActivateAt > 0 && tile.ActivateAt < 1000);
			if (IsCountdownTile)
			{
				Tile.ActivateAt = tile.ActivateAt;
			}

			BmType = tile.bmType;
			Tile.bmType = tile.bmType;

			AbilityId = tile.AbilityId;
			Tile.AbilityId = tile.AbilityId;

			TileType = tile.tileType;
			Tile.tileType = tile.tileType;

			OwnerId = tile.OwnerId;
			Tile.OwnerId = tile.OwnerId;

			UpdateDisplay(immediately);
		}

		/// <summary>
		/// Updates the tile from change BM type.
		/// </summary>
		/// <param name="tileUpdate">Tile update.</param>
		public void UpdateTileFromChangeBmType(TileUpdate tileUpdate, bool immediately = false)
		{
			BmType = tileUpdate.BmType;
			Tile.bmType = tileUpdate.BmType;

			UpdateDisplay(immediately);
		}

		/// <summary>
		/// Updates the tile from change tile type.
		/// </summary>
		/// <param name="tileUpdate">Tile update.</param>
		public void UpdateTileFromChangeTileType(TileUpdate tileUpdate, bool immediately = false)
		{
			TileType = tileUpdate.TileType;
			Tile.tileType = tileUpdate.TileType;

			UpdateDisplay(immediately);
		}

		/// <summary>
		/// Updates whether this tile is blinded
		/// </summary>
		/// <param name="blinded"></param>
		/// <param name="immediately"></param>
		public void UpdateBlinded(bool blinded, bool immediately = false)
		{
			Blinded = blinded;
			UpdateDisplay(immediately);
		}

		/// <summary>
		/// Removes the buff sprite.
		/// </summary>
		public void RemoveBuffSprite()
		{
			UpdateDisplay();
		}

		/// <summary>
		/// Updates the countdown text.
		/// </summary>
		private void UpdateCountdownObjects()
		{
			CountdownText.text = CountdownTurn.ToString();
		}

		/// <summary>
		/// Hides the objects for animation. This prevents the extra content from
		/// getting moved or animated.
		/// </summary>
		public void HideObjectsForAnimation()
		{
			CountdownPanel.SetActive(false);
			
			if (AbilityGlowEffect != null)
			{
				AbilityGlowEffect.ReturnToPool();
				AbilityGlowEffect = null;
			}
		}

		private void OnLongPress()
		{
			if (IsSpecialTile())
			{
				Ability ability = null;
				if (Defaults.MonsterIdRange.Contains(OwnerId))
				{
					ability = StaticData.GetMonsterAbilityById(AbilityId);
				}
				else
				{
					ability = StaticData.GetCardAbilityById(AbilityId);
				}
				CardInfoPopupController.Instance.ShowPopup(ability, false);
			}
		}

		void Update()
		{
			// This only rewrites the cached CountdownTurn text each frame; the number itself
			// changes only through UpdateTileFromSetAsSpecialTile.
			if (IsCountdownTile)
			{
				UpdateCountdownObjects();
			}
		}

		public override string ToString()
		{
			// Tile must already be set by one of the update methods, or formatting it throws.
			return string.Format("TileController of {0} at {1}", Tile.bmType.ToString(), Tile.coords);
		}
	}
}
