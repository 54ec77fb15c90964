/*
 * Runs the guild hub screen. Start wires the buttons, asks the guild manager for HQ furniture and
 * HQ data, fills the labels, may show a one-time guild list tutorial, and advances the new-player
 * objective when it points at this hub. OnEnable and OnDisable attach and detach two event
 * handlers: any item update refreshes the funds label, and a guild HQ furniture response sets the
 * level label. Unity runs OnEnable before Start, so the labels are reset to "-" and the handlers
 * are attached before Start sends its requests. Update then rewrites the next-battle label and the
 * board room button every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using MeldaRa;
using MeldaRa.Ecs;

namespace GalnoVex
{
	public class ControlHubGuildsController : MonoBehaviour
    {
        
        [SerializeField] private Text guildNameText;
        [SerializeField] private Text guildLevelText;
        [SerializeField] private Text messageOfDayText;
        [SerializeField] private Text guildFundsText;
		[SerializeField] private Button donateButton;
		[SerializeField] private Transform buffsList;
		[SerializeField] private Button addBuffButton;
		[SerializeField] private Button buffSettingsButton;
		[SerializeField] private Button boardRoomButton;
		[SerializeField] private Text nextBattleTitleText;
		[SerializeField] private Text nextBattleText;
        [SerializeField] private Button guildCampusButton;
        [SerializeField] private Button humanResourcesButton;
        [SerializeField] private Button membersButton;
        [SerializeField] private Button membersShopButton;
        [SerializeField] private Button RankingsButton;
        [SerializeField] private Button viewAllGuildsButton;

        [SerializeField] private GuildBuffItemDisplay buffItemPrefab;

		/// <summary>
		/// Holds each buff row made by the add-buff button in creation order, while the on-screen
		/// order puts the newest row first.
		/// </summary>
		private List<GuildBuffItemDisplay> activeBuffItems = new List<GuildBuffItemDisplay> ();

		private void Start()
		{
			AudioManager.Instance.PlayMusic(MusicClip.GuildHub);
			ClientUtils.AddButtonListener (boardRoomButton, OnBoardRoomButtonClicked);
			ClientUtils.AddButtonListener (guildCampusButton, OnGuildCampusButtonClicked);
			ClientUtils.AddButtonListener (humanResourcesButton, OnHumanResourcesButtonClicked);
			ClientUtils.AddButtonListener (membersButton, OnMembersButtonClicked);
			ClientUtils.AddButtonListener (membersShopButton, OnMembersShopButtonClicked);
			ClientUtils.AddButtonListener (addBuffButton, OnAddBuffButtonClicked);
			ClientUtils.AddButtonListener (buffSettingsButton, OnBuffSettingsButtonClicked);
			ClientUtils.AddButtonListener (donateButton, OnDonateButtonClicked);
            ClientUtils.AddButtonListener(viewAllGuildsButton, OnViewAllGuildsButtonClicked);
			ClientUtils.AddButtonListener (RankingsButton, OnRankingsButtonClicked);
			// Nothing in this class sets this back to true, and the donate handler is empty.
			donateButton.interactable = false;

            // The reply comes through GuildManager.OnGuildHq to UpdateGuildLevel, which is
            // attached in OnEnable, so until then the level label shows the "-" set on the next
            // line.
            ClientContext.Default().GuildManager.GuildHqFurniture();
            guildLevelText.text = "-";

			// Populate UI.
			UpdateGuildInfo();

            // Show tutorial for Guild list button.
            if (ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild() &&
               GameInstalls.Current.Level >= 5 &&
               !MenuTutorialController.HasShownGuildListPrompt())
            {
                // Stores 1 under the same key passed to Show, so the prompt is recorded as shown
                // once it has been displayed.
                MenuTutorialController.Instance.Show(MenuTutorialController.HasShownGuildListPromptKey, true);

                PlayerPrefs.SetInt(MenuTutorialController.HasShownGuildListPromptKey, 1);
            }

            // If the new player objective is on the Guild hub, move to the next objective now (so that the Guild HUD button points at the next objective).
            var systemPool = ClientContext.Default().EntityManager.GetSystemPool(GameInstalls.Current.Id);
            // With no system pool the method logs and returns, which skips only the objective
            // step; the labels and tutorial above are already handled.
            if (systemPool == null)
            {
                ClientContext.Default().Client.LogErrorEvent("Attempt to retrieve null SystemPool failed in Guilds Controller");
                return;
            }

            var currentNewPlayerObj = systemPool.NewPlayerObjectiveSystem.GetNextObjective();
            // The null check comes first so the objective type is never read from a missing
            // objective.
            if (currentNewPlayerObj != null && currentNewPlayerObj.ObjectiveType.type == ObjectiveType.Type.ControlHubGuilds)
            {
                EntityActionRequest request = new EntityActionRequest(EntityActionType.SelectDialogChoice, typeof(NewPlayerObjectiveSystem));
                // The objective id comes from a second GetNextObjective call rather than from
                // currentNewPlayerObj.
                ClientContext.Default().EntityManager.RequestEntityAction(request, systemPool.NewPlayerObjectiveSystem.GetNextObjective().Id, GameInstalls.Current.Id);
            }
        }

        /// <summary>
        /// Handles only the furniture success response and ignores all other response types. The
        /// level shown is the level of the GameCampus furniture entry.
        /// </summary>
        private void UpdateGuildLevel(GuildHqResponse response)
        {
            if(response.GuildHqResponseType == GuildHqResponseType.SuccessGetGuildHqFurniture)
            {
                var guildFurnitures = ClientContext.Default().GuildManager.PlayerGuildHqData.GuildHqFurnitureDisplay();
                // For example, a campus entry at level 3 gives the label "LEVEL 3".
                var guildCampusLevel = guildFurnitures.FirstOrDefault(x => x.GuildHqFurnitureType == GuildHqFurnitureType.GameCampus).Level;
                guildLevelText.text = $"LEVEL {guildCampusLevel}";
            }
        }

		private void OnEnable()
		{
            guildNameText.text = "-";
            guildFundsText.text = "-";
            messageOfDayText.text = "-";
            // These subscriptions are paired with the removals in OnDisable, so a disabled screen
            // stops receiving updates.
            PlayerItems.Instance.OnPlayerItemUpdate += OnPlayerItemUpdate;

            ClientContext.Default().GuildManager.OnGuildHq += UpdateGuildLevel;
        }

        private void OnDisable()
        {
            PlayerItems.Instance.OnPlayerItemUpdate -= OnPlayerItemUpdate;

            ClientContext.Default().GuildManager.OnGuildHq -= UpdateGuildLevel;
        }

        /// <summary>
        /// The item and quantity are ignored; every item update re-reads the guild's fund total.
        /// </summary>
        private void OnPlayerItemUpdate(PlayerItem item, int quantity)
        {
            UpdateGuildFunds();
        }

        private void UpdateGuildFunds()
        {
            // The quantity is read as owned by the guild id, not the player. "{0:n0}" adds group
            // separators and no decimals, so 12345 shows as "12,345" under an English culture.
            int currency = PlayerItems.Instance.AsOwner(GameInstalls.Current.GuildId).GetCurrencyItemQuantity(ItemType.GuildFunds);
            guildFundsText.text = string.Format("{0:n0}", currency);
        }

		private void Update()
		{
            // Runs every frame and overwrites the next-battle text and the board room state that
            // UpdateGuildInfo set. For a player guild, the "24/7 Beta Testing" text is therefore
            // replaced on the first frame.
            if(ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild())
            {
                nextBattleText.text = string.Format("{0}", "Join a Guild for Guild PvP");
                boardRoomButton.interactable = false;
            }
            else
            {
                bool guildWarTimeOpen = GuildWarTime.IsGuildWarWindowOpen();
                boardRoomButton.interactable = guildWarTimeOpen;
                // The same timer is labelled as time left while the war window is open and as time
                // to the next battle while it is closed.
                nextBattleTitleText.text = guildWarTimeOpen ? "TIME LEFT" : "NEXT BATTLE";
                TimeSpan time = GuildWarTime.GuildWarWindowTimer();
                // Days are dropped, so a span of 1 day, 2 h, 3 min and 4 s shows as "02 : 03 :
                // 04".
                nextBattleText.text = string.Format("{0:00} : {1:00} : {2:00}", time.Hours, time.Minutes, time.Seconds);
            }
		}

        private void UpdateGuildInfo()
        {
            UpdateGuildFunds();
			var guild = ClientContext.Default().GuildManager.GetPlayerGuild();
			// The HQ data is requested here but not read by this method.
			ClientContext.Default().GuildManager.GetGuildHqData(guild.Id);

			guildNameText.text = guild.Name;
			messageOfDayText.text = "MOTD - Not implemented";

			bool isNpcGuild = ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild();
			// This requires a CanvasGroup on the members button. NPC guilds get the button dimmed
			// to half alpha and made non-interactable.
			membersButton.GetComponent<CanvasGroup>().alpha = isNpcGuild ? 0.5f : 1.0f;
			membersButton.interactable = !isNpcGuild;

            if(ClientContext.Default().GuildManager.GetPlayerGuild().IsNpcGuild())
            {
                nextBattleText.text = string.Format("{0}", "Join a Guild for Guild PvP");
                boardRoomButton.interactable = false;
            }
            else
            {
                nextBattleText.text = string.Format("{0}", "24/7 Beta Testing");
                boardRoomButton.interactable = true;
            }
        }

        private void OnGuildInfoError(string error)
        {
            // Puts all four info labels back to the same "-" placeholder used in OnEnable and
            // Start.
            guildNameText.text = "-";
            guildLevelText.text = "-";
            guildFundsText.text = "-";
            messageOfDayText.text = "-";
        }

		private void OnAddBuffButtonClicked()
		{
			var newItem = GameObject.Instantiate (buffItemPrefab);
			// SetParent keeps the world transform by default, so the scale is reset below to undo
			// any scaling inherited from the canvas.
			newItem.transform.SetParent (buffsList);
			// Being first sibling makes the new buff row appear at the top of the list layout.
			newItem.transform.SetAsFirstSibling ();
			newItem.transform.localScale = Vector3.one;

			activeBuffItems.Add (newItem);
		}

		private void OnBuffSettingsButtonClicked()
		{
		}

		private void OnDonateButtonClicked()
		{
		}

		private void OnRankingsButtonClicked()
		{
			// The additive load keeps the hub scene loaded under the rankings scene.
			SceneLoader.Instance.LoadScene(SceneName.GuildRankings, LoadSceneMode.Additive);
		}

		private void OnGuildRankButtonClicked()
		{
			SceneLoader.Instance.LoadScene(SceneName.GuildRankings);
		}

		private void OnMembersButtonClicked()
		{
			SceneLoader.Instance.LoadScene(SceneName.GuildMembers);
		}

		private void OnMembersShopButtonClicked()
		{
			SceneLoader.Instance.LoadScene(SceneName.GuildMembersShop);
		}

        private void OnViewAllGuildsButtonClicked()
        {
            SceneLoader.Instance.LoadScene(SceneName.GuildBrowse);
        }

		private void OnGuildCampusButtonClicked()
		{
			SceneLoader.Instance.LoadScene(SceneName.GuildCampus);
		}

        private void OnHumanResourcesButtonClicked()
        {
            // The flag is static, so it is set before the load and stays set after this scene is
            // gone.
            MyCardInventoryController.IsGuildShop = true;
            SceneLoader.Instance.LoadScene(SceneName.CardInventory);
        }

        private void OnBoardRoomButtonClicked()
		{
            // The screen transition is logged before the guild war scene is loaded additively over
            // the hub.
            AnalyticsClient.OnScreenTransition("Guild", "GuildWar");
			SceneLoader.Instance.LoadScene(SceneName.GuildWarActive, LoadSceneMode.Additive);
		}

	}
}
