/*
 * Runs the guild-war party lobby screen. Callers set the static host flag and lobby id before the
 * scene loads; Start then either creates a guild-war PvP lobby or joins the given one. The create,
 * join and get responses all store the lobby and call RefreshLobby. While a lobby is held, Update
 * re-fetches it every four seconds and shows the war window countdown. RefreshLobby sets the
 * button states and rebuilds the member slots only when membership changes; the host's queue
 * buttons drive match requests, and a game-ready response loads the PvP game.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using static GameDataSerializer;
using GalnoVex;

namespace GalnoVex
{
    public class LobbyController : MonoBehaviour
    {
        /// <summary>
        /// Static so it can be set by SetCurrentLobbyId before this scene exists; Start reads it
        /// only when not hosting.
        /// </summary>
        private static string CurrentLobbyId;
        [SerializeField]
        private Text SeasonTimeTitleText;
        [SerializeField]
        private Text SeasonTimeLeftText;
        [SerializeField]
        private Text GuildRank;
        [SerializeField]
        private Text GuildWarPoints;
        [SerializeField]
        private GuildBattleTicketController BattleTicketController;
        [SerializeField]
        private GuildPartyMemberDisplay GuildPartyMemberItemPrefab;
        [SerializeField]
        private GuildRepresentativesController RepresentativesController;
        [SerializeField]
        private DeckSelectionController DeckSelectionController;
        [SerializeField]
        private Button DeckSelectionCloseButton;
        [SerializeField]
        private Button LeaveButton;
        [SerializeField]
        private Button StartQueueButton;
        [SerializeField]
        private Button CancelQueueButton;
        [SerializeField]
        private GameObject SearchingForGameObject;

        private ClientGameLobby ClientGameLobby;        
        private bool IsFindingMatch;
        /// <summary>
        /// Static like CurrentLobbyId, and read once in Start to choose between creating and
        /// joining.
        /// </summary>
        private static bool IsHost = false;
        private float LobbyPollInterval = 4f;
        /// <summary>
        /// Time.time at which the next fetch is due. It starts at 0, so the first fetch goes out on
        /// the first Update after a lobby is stored.
        /// </summary>
        private float LobbyPollTimer;
        private List<GuildPartyMemberDisplay> PartyMembers = new List<GuildPartyMemberDisplay>();
        /// <summary>
        /// Member list seen by the previous RefreshLobby, compared with the new one to decide
        /// whether to rebuild the slots.
        /// </summary>
        private List<GameInstall> ExistingPartyMembers = new List<GameInstall>();

        public static void SetCurrentLobbyId(string lobbyId)
        {
            CurrentLobbyId = lobbyId;
        }

        public static void SetIsHost(bool isHost)
        {
            IsHost = isHost;
        }

        void Awake()
        {
            SearchingForGameObject.gameObject.SetActive(false);
            LeaveButton.onClick.AddListener(OnLeaveClicked);
            StartQueueButton.onClick.AddListener(OnStartQueueClicked);
            CancelQueueButton.onClick.AddListener(OnCancelQueueClicked);
            DeckSelectionCloseButton.onClick.AddListener(OnDeckSelectionCloseClicked);
            DeckSelectionController.gameObject.SetActive(false);
            // The handler is attached before helpers are requested so the response reaches it;
            // OnGuildHelpers detaches itself after one call.
            ClientContext.Default().GuildManager.OnGuildHelpers += OnGuildHelpers;
            ClientContext.Default().GuildManager.GetHelpers();
            ShowBattleTickets();
            SetupGuildInfo();
        }

        void SetupGuildInfo()
        {
            GuildRank.text = string.Format("RANK {0}", ClientContext.Default().GuildManager.GetPlayerGuild().Rank);
            GuildWarPoints.text = string.Format("POINTS {0}", PlayerItems.Instance.AsOwner(GameInstalls.Current.GuildId).GetCurrencyItemQuantity(ItemType.GuildPoints));
        }

        void ShowBattleTickets()
        {
            BattleTicketController.Setup(ClientContext.Default().PlayerDataManager.GetItemQuantity(ItemType.GuildBattleTicket), Defaults.MaxTicketQuantity);
        }

        void Update()
        {
            UpdateLobby();
            UpdateSeasonTimeLeft();
        }

        private void UpdateLobby()
        {
            // No polling happens until a create, join or get response has stored a lobby.
            if (ClientGameLobby != null && LobbyPollTimer < Time.time)
            {
                // The next fetch is scheduled before this one is sent; for example, a fetch at
                // 10.2 s makes the next due at 14.2 s. The result arrives through OnGetLobby.
                LobbyPollTimer = Time.time + LobbyPollInterval;
                ClientContext.Default().LobbyManager.GetLobby(ClientGameLobby.Id);
            }
        }

        void UpdateSeasonTimeLeft()
        {
            bool isGuildWarWindowOpen = GuildWarTime.IsGuildWarWindowOpen();
            SeasonTimeTitleText.gameObject.SetActive(isGuildWarWindowOpen);
            SeasonTimeLeftText.gameObject.SetActive(isGuildWarWindowOpen);
            if (isGuildWarWindowOpen)
            {
                System.TimeSpan timeSpan = GuildWarTime.GuildWarWindowTimer();
                // Only the minutes and seconds fields are shown, so a span of 1 h 5 min 3 s
                // displays as 05 : 03.
                SeasonTimeLeftText.text = string.Format("{0:00} : {1:00}", timeSpan.Minutes, timeSpan.Seconds);
            }
        }

        void OnGuildHelpers(IEnumerable<GameInstall> helpers)
        {
            // Detaching first makes this a one-shot handler, so later helper broadcasts do not set
            // up the representatives again.
            ClientContext.Default().GuildManager.OnGuildHelpers -= OnGuildHelpers;
            RepresentativesController.Setup(helpers);
        }

        void Start()
        {
            if (IsHost)
            {
                ClientContext.Default().LobbyManager.CreateLobby(GameType.Pvp, GameSubType.KIM_GUILD_WAR);
            }
            else
            {
                ClientContext.Default().LobbyManager.JoinLobby(CurrentLobbyId);
            }
        }

        void OnEnable()
        {
            // Subscribing here, before Start sends the create or join request, lets the first
            // response reach the handlers. OnDisable removes each one.
            ClientContext.Default().LobbyManager.OnJoinResponse += OnLobbyJoin;
            ClientContext.Default().LobbyManager.OnLeaveResponse += OnLobbyLeave;
            ClientContext.Default().LobbyManager.OnRequestMatchResponse += OnRequestMatchResponse;
            ClientContext.Default().LobbyManager.OnGetLobbyResponse += OnGetLobby;
            ClientContext.Default().LobbyManager.OnCreateResponse += OnLobbyCreate;
        }

        void OnDisable()
        {
            ClientContext.Default().LobbyManager.OnJoinResponse -= OnLobbyJoin;
            ClientContext.Default().LobbyManager.OnLeaveResponse -= OnLobbyLeave;
            ClientContext.Default().LobbyManager.OnRequestMatchResponse -= OnRequestMatchResponse;
            ClientContext.Default().LobbyManager.OnGetLobbyResponse -= OnGetLobby;
            ClientContext.Default().LobbyManager.OnCreateResponse -= OnLobbyCreate;
        }

        void OnLobbyCreate(LobbyResponse response)
        {
            if (response.LobbyResult == LobbyResult.Success)
            {
                Debug.Log("OnLobbyCreate" + response.CurrentLobby.Members.Count);
                ClientGameLobby = response.CurrentLobby;
                RefreshLobby();
            }
            else
            {
                Debug.Log("Lobby Create Error " + response.LobbyResult);
                // A failed create closes this screen and refreshes the battle list instead of
                // leaving an empty lobby open.
                SceneLoader.Instance.UnloadCurrentScene();
                GuildWarActiveController.Instance.RefreshBattles();
            }
        }

        void OnLobbyJoin(LobbyResponse response)
        {
            Debug.Log("OnLobbyJoin" + response.CurrentLobby.Members.Count);
            if (response.LobbyResult == LobbyResult.Success)
            {
                ClientGameLobby = response.CurrentLobby;
                RefreshLobby();
            }
            else
            {
                Debug.Log(response.LobbyResult);
                SceneLoader.Instance.LoadScene(SceneName.GuildHub);
            }
        }

        void OnLobbyLeave(LobbyResponse response)
        {
             Debug.Log("On leave lobby");
             if (response.LobbyResult == LobbyResult.Success)
             {
                 // A successful leave closes the screen; a failed leave is only logged, and the
                 // lobby stays open.
                 SceneLoader.Instance.UnloadCurrentScene();
                GuildWarActiveController.Instance.RefreshBattles();
             }
             else
             {
                 Debug.Log("HandleOnLobbyLeaveResponse: " + response.LobbyResult);
             }
         }

        void OnGetLobby(LobbyResponse lobbyResponse)
        {
            // Failed fetches are ignored, and the next poll tries again.
            if (lobbyResponse.LobbyResult == LobbyResult.Success)
            {
                ClientGameLobby = lobbyResponse.CurrentLobby;
                RefreshLobby();
            }
        }

        void OnLeaveClicked()
        {
            ClientContext.Default().LobbyManager.LeaveLobby();
        }

        void OnStartQueueClicked()
        {
            // The flag is set before RefreshLobby, so the host immediately sees Cancel instead of
            // Start.
            IsFindingMatch = true;
            ClientContext.Default().LobbyManager.RequestMatch();
            RefreshLobby();
        }

        void OnCancelQueueClicked()
        {
            CancelQueue();
        }

        void CancelQueue()
        {
            // Does nothing when not queued, which lets RefreshLobby call it on every membership
            // change without sending a stray cancel request.
            if (IsFindingMatch)
            {
                IsFindingMatch = false;
                ClientContext.Default().LobbyManager.CancelRequestMatch();
                RefreshLobby();
            }
        }

        void OnRequestMatchResponse(LobbyResponse response)
        {
            switch (response.LobbyResult)
            {
                // Success only acknowledges the request; the queue state stays on until a
                // game-ready or cancel result arrives.
                case LobbyResult.Success:
                    break;
                case LobbyResult.REQUEST_CANCELLED:
                // Both a confirmed cancel and a failed cancel clear the local queue flag and
                // restore the Start button.
                case LobbyResult.REQUEST_CANCEL_FAILED:
                    IsFindingMatch = false;
                    RefreshLobby();
                    break;
                case LobbyResult.REQUEST_GAME_READY:
                    OnMatchFound(response);
                    break;
            }
        }

        void OnMatchFound(LobbyResponse response)
        {
            Debug.Log("Joining game from lobby");
			ClientContext.Default().GameManager.SetSelectedGameName(Defaults.DefaultPvpGameName);
			ClientContext.Default().GameManager.SetSelectedGameId(response.GameId);
			ClientContext.Default().GameManager.SetSelectedGameType(response.CurrentLobby.GameType);
            // Picks the first deck whose name equals DefaultDeckName; Linq First throws
            // InvalidOperationException if no deck matches.
            ClientContext.Default().CardManager.SetGuildBattleDeck(ClientContext.Default().CardManager.DeckDatas.First(d => d.Name == Defaults.DefaultDeckName).Id);
            GameController.LoadPvpGame(false);
        }

        void OnDeckSelectionCloseClicked()
        {
            DeckSelectionController.gameObject.SetActive(false);
        }

        private void RefreshLobby()
        {
            // With no lobby stored, the screen closes and the battle list is refreshed.
            if (ClientGameLobby == null)
            {
                SceneLoader.Instance.UnloadCurrentScene();
                GuildWarActiveController.Instance.RefreshBattles();
                return;
            }

            bool isLobbyHost = ClientGameLobby.Owner.ShortId == GameInstalls.Current.ShortId;
            Debug.Log($"RefreshLobby IsHost:{isLobbyHost} FindingMatch:{IsFindingMatch}");
            // The host cannot leave while queued; other members can always leave.
            LeaveButton.interactable = !isLobbyHost || !IsFindingMatch;

            StartQueueButton.gameObject.SetActive(isLobbyHost && !IsFindingMatch);
            CancelQueueButton.gameObject.SetActive(isLobbyHost && IsFindingMatch);

            List<GameInstall> gameInstalls = ClientGameLobby.Members.Select(m => m.GameInstall).ToList();

            // The lobbyMembers get updated as things happen like battles,
            // But we only need to re-render the party members if the party membership changes
            bool isSamePartyMembers = VerifySamePartyMembers(gameInstalls);

            if (isSamePartyMembers)
            {
                // Dont need to re-render the pary members
                return;
            }

            // A membership change cancels any pending match request before the slots are rebuilt.
            CancelQueue();

            foreach (GuildPartyMemberDisplay guildPartyMemberDisplay in PartyMembers)
            {
                Destroy(guildPartyMemberDisplay.gameObject);
            }

            PartyMembers.Clear();

            CreatePartyMember(ClientGameLobby.Owner, true);

            // Index 0 is skipped because the owner's slot was already created from
            // ClientGameLobby.Owner.
            for (int i = 1; i < gameInstalls.Count; i++)
            {
                CreatePartyMember(gameInstalls[i], false);
            }

            // Pads the list to at least three slots. For each i from 1 to 3, an empty slot is
            // added while fewer than i exist; with 2 members, one empty slot is added. With 3 or
            // more slots, nothing is added.
            for (int i = 1; i < 4; i++)
            {
                if (PartyMembers.Count < i)
                    CreatePartyMember(null, false);
            }
        }

        /// <summary>
        /// Compares the new members with the previous call's list by count and ids, ignoring order,
        /// so [A,B] then [B,A] counts as the same. The stored list is replaced in every case. On
        /// the first call the stored list is empty, so any non-empty lobby returns false and builds
        /// the slots.
        /// </summary>
        private bool VerifySamePartyMembers(List<GameInstall> gameInstalls)
        {
            List<GameInstall> lastSamePartyMembers = ExistingPartyMembers;
            ExistingPartyMembers = gameInstalls;
            if (lastSamePartyMembers.Count != gameInstalls.Count)
            {
                return false;
            }

            List<string> existingMemberIds = new List<string>();
            foreach (GameInstall existingMember in lastSamePartyMembers)
            {
                existingMemberIds.Add(existingMember.Id);
            }

            foreach (GameInstall gameInstall in gameInstalls)
            {
                if (!existingMemberIds.Contains(gameInstall.Id))
                {
                    return false;
                }
            }

            return true;
        }

        private void CreatePartyMember(GameInstall gameInstall, bool isHost)
        {
            // Clones the hidden template and parents the copy beside it. Scale is reset because
            // SetParent keeps world scale by default, which can distort the copy in a scaled
            // layout.
            GuildPartyMemberDisplay guildPartyMember = Instantiate(GuildPartyMemberItemPrefab);
            guildPartyMember.gameObject.SetActive(true);
            guildPartyMember.transform.SetParent(GuildPartyMemberItemPrefab.transform.parent);
            guildPartyMember.transform.localScale = Vector3.one;
            guildPartyMember.Setup(gameInstall, isHost);
            PartyMembers.Add(guildPartyMember);
        }
    }
}
