/*
 * Runs the guild war screen. Awake wires the buttons, requests the battle lists and guild helpers,
 * and fills in rank, points, rivals and tickets. Battle rows come from two replies: a PvP game
 * search and a lobby list. Each reply is matched by GameId against its own row list (GuildBattles
 * or Lobbies). Rows missing from the reply are destroyed, rows still present are updated, and new
 * ones are created as siblings of the prefab. Update repeats the refresh on a timer and redraws
 * both countdowns every frame, while join, create and message events are bound only while the
 * component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildWarActiveController : MonoBehaviour
    {
        #region FIELDS

        /// <summary>
        /// Set in Awake to the most recently woken instance.
        /// </summary>
        public static GuildWarActiveController Instance;
        [SerializeField] private Button BackButton;
        [SerializeField] private GuildWarBattleItem GuildWarBattleItemPrefab;
        [SerializeField] private GuildWarRivalItem GuildWarRivalItemPrefab;
        [SerializeField] private GameObject GuildWarsLoadingGo;
        [SerializeField] private GuildRepresentativesController RepresentativesController;
        [SerializeField] private Button NewPartyButton;
        [SerializeField] private Button RefreshBattlesButton;
        [SerializeField] private GameObject NextScheduledBattlesGo;
        [SerializeField] private Text NextScheduledBattleText;
        [SerializeField] private Text SeasonTimeTitleText;
        [SerializeField] private Text SeasonTimeLeftText;
        [SerializeField] private Text GuildRank;
        [SerializeField] private Text GuildWarPoints;
        [SerializeField] private GuildBattleTicketController BattleTicketController;
        /// <summary>
        /// Seconds between the automatic refreshes that Update triggers.
        /// </summary>
        [SerializeField] private float RefreshBattlesInterval;
        /// <summary>
        /// GuildBattles holds rows built from the game search and Lobbies holds rows from the lobby
        /// list. Each list is reconciled only against its own source, so a game id found in both
        /// gets two rows.
        /// </summary>
        private Dictionary<long, GuildWarBattleItem> Battles = new Dictionary<long, GuildWarBattleItem>();
        private List<GuildWarBattleItem> GuildBattles = new List<GuildWarBattleItem>();
        private List<GuildWarBattleItem> Lobbies = new List<GuildWarBattleItem>();
        /// <summary>
        /// AllScheduledGames keeps the whole search result for the next-slot countdown, while the
        /// other two lists are the subsets that are displayed.
        /// </summary>
        private List<GameMeta> AvailableScheduledGames = new List<GameMeta>();
        private List<GameMeta> OtherPvpGames = new List<GameMeta>();
        private List<GameMeta> AllScheduledGames = new List<GameMeta>();
        /// <summary>
        /// Time.time value after which Update fires the next refresh.
        /// </summary>
        private float RefreshBattlesTimer;

        #endregion

        #region MONOBEHAVIOURS

        private void Awake()
        {
            Instance = this;
            AudioManager.Instance.PlayMusic(MusicClip.GuildBoardRoom);

            BackButton.onClick.AddListener(OnBackButtonClicked);
            NewPartyButton.onClick.AddListener(OnNewPartyClicked);
            RefreshBattlesButton.onClick.AddListener(RefreshBattles);
            Battles.Clear();
            // The timer starts one interval ahead because a refresh runs right below. With an
            // interval of 30 at Time.time 2, the first automatic refresh comes at 32.
            RefreshBattlesTimer = Time.time + RefreshBattlesInterval;
            RefreshBattles();
            SetupGuildInfo();
            DisplayRivals();
            ShowBattleTickets();
            SetupRepresentatives();
        }

        private void SetupRepresentatives()
        {
            // The handler is attached before the request, and OnGuildHelpers detaches itself, so
            // the representatives are set up from a single reply.
            ClientContext.Default().GuildManager.OnGuildHelpers += OnGuildHelpers;
            ClientContext.Default().GuildManager.GetHelpers();
        }

        private void OnGuildHelpers(IEnumerable<GameInstall> helpers)
        {
            ClientContext.Default().GuildManager.OnGuildHelpers -= OnGuildHelpers;
            RepresentativesController.Setup(helpers);
        }

        private void SetupGuildInfo()
        {
            // Rank comes from the player's guild. Points are the GuildPoints currency held by the
            // guild as owner (via AsOwner with the guild id), not the player's own.
            GuildRank.text = string.Format("RANK {0}", ClientContext.Default().GuildManager.GetPlayerGuild().Rank);
            GuildWarPoints.text = string.Format("POINTS {0}", PlayerItems.Instance
                .AsOwner(GameInstalls.Current.GuildId)
                .GetCurrencyItemQuantity(ItemType.GuildPoints));
        }

        private void DisplayRivals()
        {
            GuildWarRivalItem rival = null;

            foreach (var rivalGuild in ClientContext.Default().GuildManager.Rivals)
            {
                rival = Instantiate(GuildWarRivalItemPrefab);
                rival.gameObject.SetActive(true);
                // SetParent keeps the world transform, so the scale is reset to one on the next
                // line to match the layout under the prefab's parent.
                rival.transform.SetParent(GuildWarRivalItemPrefab.transform.parent);
                rival.transform.localScale = Vector3.one;

                rival.Setup(rivalGuild.Name, (int)rivalGuild.Rank);
            }
        }

        private void ShowBattleTickets()
        {
            // The ticket count is read from the player's own items, not through AsOwner, and is
            // shown against Defaults.MaxTicketQuantity.
            BattleTicketController.Setup(PlayerItems.Instance
                .GetCurrencyItemQuantity(ItemType.GuildBattleTicket),
                Defaults.MaxTicketQuantity);
        }

        private void OnEnable()
        {
            // These handlers live for the enabled period, unlike the helper and refresh handlers,
            // which are attached per request.
            ClientContext.Default().GameManager.onGameJoinResponse += OnGameJoined;
            ClientContext.Default().GameManager.onCreateGameResponse += OnGameCreated;

            ClientContext.Default().PlayerMessageManager.OnPlayerMessage += OnPlayerMessage;
        }

        private void OnDisable()
        {
            ClientContext.Default().GameManager.onGameJoinResponse -= OnGameJoined;
            ClientContext.Default().GameManager.onCreateGameResponse -= OnGameCreated;

            ClientContext.Default().PlayerMessageManager.OnPlayerMessage -= OnPlayerMessage;
        }

        #endregion

        #region BUTTON FUNCTIONS

        private void OnBackButtonClicked()
        {
            SceneLoader.Instance.UnloadCurrentScene();
        }

        private void OnNewPartyClicked()
        {
            // Marks this client as host before the party scene loads additively, which leaves this
            // screen loaded underneath.
            LobbyController.SetIsHost(true);
            SceneLoader.Instance.LoadScene(SceneName.GuildNewParty, LoadSceneMode.Additive);
        }

        #endregion

        #region REFRESH BATTLES

        /// <summary>
        /// Called from Awake, the refresh button, the Update timer and after a successful game
        /// creation. It sends two independent requests, and each reply handler detaches after its
        /// first reply.
        /// </summary>
        public void RefreshBattles()
        {
            ClientContext.Default().LobbyManager.OnGetLobbiesResponse += OnGetLobbies;
            ClientContext.Default().PlayerDataManager.OnGameSearch += OnGameSearch;
            var searchSpec = new GameSearchSpec();
            searchSpec.GameType = GameType.Pvp;
            // One search covers both scheduled and player-made guild games.
            searchSpec.GameSubTypes = new List<GameSubType>() { GameSubType.GuildScheduled, GameSubType.Guild };
            ClientContext.Default().PlayerDataManager.PvpGameSearch(searchSpec);
            ClientContext.Default().LobbyManager.GetLobbies(GameType.Pvp);
        }

        private void OnGameSearch(List<GameMeta> games)
        {
            AllScheduledGames = games;
            OtherPvpGames = GameMeta.PlayerCreatedPvpGames(games);
            AvailableScheduledGames = GameMeta.AvailableScheduledGames(games);

            var gamesToDisplay = new List<GameMeta>();
            // Available scheduled games come first and player-created ones after. This order
            // decides the order in which new rows are appended.
            gamesToDisplay.AddRange(AvailableScheduledGames);
            gamesToDisplay.AddRange(OtherPvpGames);

            // Detached after one reply; the next RefreshBattles attaches it again.
            ClientContext.Default().PlayerDataManager.OnGameSearch -= OnGameSearch;

            // Removal is done in two passes because removing from GuildBattles inside its own
            // foreach would throw InvalidOperationException.
            var battlesToRemove = new List<GuildWarBattleItem>();


            // Clear old battles.
            foreach (var item in GuildBattles)
            {
                if (!gamesToDisplay.Exists(x => x.GameId == item.GameId))
                {
                    // Destroy takes effect at the end of the frame; the row is dropped from the
                    // list straight away in the loop below.
                    Destroy(item.gameObject);
                    battlesToRemove.Add(item);
                }
            }
            foreach (var battleToRemove in battlesToRemove)
            {
                GuildBattles.RemoveAll(x => x.GameId == battleToRemove.GameId);
            }
            
            GuildWarBattleItem newBattle = null;
      
            // Update battles.
            for (var i = 0; i < gamesToDisplay.Count; i++)
            {
                // An existing row is updated in place and keeps its position. A new row is
                // reparented, which puts it after all of its siblings.
                if (GuildBattles.Exists(x => x.GameId == gamesToDisplay[i].GameId))
                {
                    GuildBattles.FirstOrDefault(x => x.GameId == gamesToDisplay[i].GameId)
                        .Setup(gamesToDisplay[i]);
                    continue;
                }

                newBattle = Instantiate(GuildWarBattleItemPrefab);
                newBattle.gameObject.SetActive(true);
                newBattle.transform.SetParent(GuildWarBattleItemPrefab.transform.parent);
                newBattle.transform.localScale = Vector3.one;
                newBattle.Setup(gamesToDisplay[i]);
                GuildBattles.Add(newBattle);    
            }
        }

        private void OnGetLobbies(MeldaRa.LobbyResponse response)
        {
            ClientContext.Default().LobbyManager.OnGetLobbiesResponse -= OnGetLobbies;
            // On a failed fetch the handler is already detached and the existing lobby rows stay
            // unchanged until a later refresh.
            if (response.LobbyResult != LobbyResult.Success)
            {
                return;
            }

            var battlesToRemove = new List<GuildWarBattleItem>();

            // Clear old battles.
            foreach (var item in Lobbies)
            {
                // Same reconcile as OnGameSearch, but against response.Lobbies and using the
                // ClientGameLobby overload of Setup.
                if (!response.Lobbies.Exists(x => x.GameId == item.GameId))
                {
                    Destroy(item.gameObject);
                    battlesToRemove.Add(item);
                }
            }
            foreach (var battleToRemove in battlesToRemove)
            {
                Lobbies.RemoveAll(x => x.GameId == battleToRemove.GameId);
            }
 
            GuildWarBattleItem newBattle = null;
            // Update battles.
            for (var i = 0; i < response.Lobbies.Count; i++)
            {
                if (Lobbies.Exists(x => x.GameId == response.Lobbies[i].GameId))
                {
                    Lobbies.FirstOrDefault(x => x.GameId == response.Lobbies[i].GameId)
                        .Setup(response.Lobbies[i]);
                    continue;
                }

                newBattle = Instantiate(GuildWarBattleItemPrefab);
                newBattle.gameObject.SetActive(true);
                newBattle.transform.SetParent(GuildWarBattleItemPrefab.transform.parent);
                newBattle.transform.localScale = Vector3.one;
                newBattle.Setup(response.Lobbies[i]);
                Lobbies.Add(newBattle);    
            }
        }

        #endregion

        #region PLAYER MESSAGE

        private void OnPlayerMessage(PlayerMessage playerMessage)
        {
            if (playerMessage.PlayerMessageType == PlayerMessageType.GameInvite)
            {
                var gameInvite = playerMessage.GameInvite;
                // The invited game is selected in GameManager even at the Accept stage; only the
                // other stages raise the popup.
                ClientContext.Default().GameManager.SetSelectedGameId(gameInvite.GameMeta.GameId);
                ClientContext.Default().GameManager.SetSelectedGameType(gameInvite.GameMeta.GameType);
                if (gameInvite.JoinGameStage == JoinGameStage.Accept)
                {
                    return;
                }
                PopupManager.Instance.CreatePopup(title: "Game Invite",
                    message: "Invited to join " + gameInvite.GameMeta.GameName);
            }
            else if (playerMessage.PlayerMessageType == PlayerMessageType.ClientNotification)
            {
            }
        }
        #endregion

        #region GAME

        private void OnGameJoined(JoinGameResponse response)
        {
            Debug.Log("Game joined " + response.JoinGameStage + " " + response.Status);
            // Only a successful Response stage loads the game, and the selected type is forced to
            // Pvp. Any other stage or status is only logged.
            if (response.JoinGameStage == JoinGameStage.Response
                && response.Status == GameFlowStatus.Success)
            {
                ClientContext.Default().GameManager.SetSelectedGameId(response.GameId);
                ClientContext.Default().GameManager.SetSelectedGameType(GameType.Pvp);
                GameController.LoadPvpGame();
            }
        }
        
        private void OnGameCreated(CreateGameResponse response)
        {
            if (response.Status == GameFlowStatus.Success)
            {
                Debug.Log("Game created " + response.GameMeta.GameId);
                // Refreshing lets the new game show up without waiting for the timer.
                RefreshBattles();
            }
        }
        #endregion

#region TIMERS

        private void Update()
        {
            // After firing, the timer moves one interval past the current time, so frames missed
            // while paused cause a single refresh rather than a burst.
            if (RefreshBattlesTimer < Time.time)
            {
                RefreshBattlesTimer = Time.time + RefreshBattlesInterval;
                RefreshBattles();
            }
            UpdateSeasonTimeLeft();
            UpdateTimeUntilNextScheduledBattle();
        }

        /// <summary>
        /// A slot start is the CreatedAt of each GuildScheduled game, and the HashSet merges games
        /// that share a start. For example, 1000, 1000 and 1600 give two slots, in no guaranteed
        /// order.
        /// </summary>
        private List<long> GetSlotStartTimes(List<GameMeta> games)
        {
            var times = new HashSet<long>();
            var scheduledGames = games.Where(g => g.GameSubType == GameSubType.GuildScheduled);
            foreach (var g in scheduledGames)
                times.Add(g.CreatedAt);

            return times.ToList();
        }

        private void UpdateTimeUntilNextScheduledBattle()
        {
            var timesUntilNextBattle = new List<long>();
            foreach (var startTime in GetSlotStartTimes(AllScheduledGames))
            {
                // Seconds from now until each slot; slots at or before now (diff ≤ 0) are dropped.
                long diff = startTime - DateTimeUtil.ToUnixTimeSeconds(TimeProvider.Current.UtcNow);
                if (diff > 0)
                {
                    timesUntilNextBattle.Add(diff);
                }
            }
            // Sorted ascending so that First is the nearest upcoming slot.
            timesUntilNextBattle = timesUntilNextBattle.OrderBy(x => x).ToList();
            if (GuildWarTime.IsGuildWarWindowOpen() && timesUntilNextBattle.Count > 0 )
            {
                NextScheduledBattlesGo.SetActive(true);
                var next = timesUntilNextBattle.First();
                // Shown as minutes : seconds without rolling over into hours: 125 gives "02 : 05",
                // and 3725 gives "62 : 05".
                NextScheduledBattleText.text = string.Format("{0:00} : {1:00}",
                    Mathf.FloorToInt(next/60f), next%60);
            }
            else
            {
                NextScheduledBattlesGo.SetActive(false);
            }
        }

        private void UpdateSeasonTimeLeft()
        {
            bool isGuildWarActive = GuildWarTime.IsGuildWarWindowOpen();
            SeasonTimeTitleText.gameObject.SetActive(isGuildWarActive);
            SeasonTimeLeftText.gameObject.SetActive(isGuildWarActive);
            if (isGuildWarActive)
            {
                var time = GuildWarTime.GuildWarWindowTimer();
                // Only the Minutes and Seconds parts are shown, so any hours or days left in the
                // window do not appear.
                SeasonTimeLeftText.text = string.Format("{0:00} : {1:00}", time.Minutes, time.Seconds);
            }
        }
#endregion
    }
}
