/*
 * Drives the battle scene: static helpers choose a game type or a game id and load the Battle
 * scene, and the controller in that scene then joins the game and reacts to server events.
 * OnEnable attaches handlers to the shared GameManager and ServerGameEvents taken from
 * ClientContext.Default(), and OnDisable removes the same set, so the two lists must stay matched.
 * Start builds the board helper components, then joins with the pending request from LoadGameById
 * if there is one, or without one otherwise. A failed join returns to a menu scene with a popup,
 * game creation picks the music, turn end resets chain counts, and game end slows time before
 * fading to the Victory scene.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Quests;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace GalnoVex {
    public class GameController : MonoBehaviour {
        /// <summary>
        /// Set by Awake to the first controller that wakes; a later copy destroys its own
        /// GameObject and leaves this unchanged.
        /// </summary>
        public static GameController Instance;

        /// <summary>
        /// Set by LoadGameById and read once by Start, which clears it so that a later load of the
        /// Battle scene joins without an id.
        /// </summary>
        public static JoinGameRequest JoinGameRequest;

        [SerializeField]
        private BoardDisplayController boardDisplayController;

        [SerializeField]
        private GridCameraController gridCameraController;

        [SerializeField]
        private SettingsController settingsController;

        [SerializeField]
        private MoveIndicator MoveIndicator;

        /// <summary>
        /// Fetched in OnEnable, which Unity runs before Start, so it is set by the time Start calls
        /// JoinGame; OnDisable relies on it to unsubscribe.
        /// </summary>
        private GameManager GameManager;
        private TileChainController tileChainController;
        private ServerGameEvents ServerGameEvents;
        private bool PlayerHPInitialized = false;
        private BoardAnimationQueue boardAnimationQueue;
        private TileUpdateController tileUpdateController;
        public Text TutorialDialogText;

        /// <summary>
        /// Looks the local player up by the installation's ShortId on every read; nothing is
        /// cached.
        /// </summary>
        private ClientPlayer CurrentPlayer {
            get {
                return ClientContext.Default().ClientGame.GetPlayerByShortId(GameInstalls.Current.ShortId);
            }
        }

        private List<ClientPlayer> AllyEntities {
            get {
                return ClientContext.Default().ClientGame.Allies(GameInstalls.Current.ShortId);
            }
        }

        /// <summary>
        /// The reconnect flag and game type are written to the shared GameManager inside the
        /// loading-screen callback, before the Battle scene is loaded.
        /// </summary>
        public static void LoadPveGame(bool reconnecting = false) {
            LoadingHelper.Instance.ShowNewLoadingScreen(0.25f,
                new System.Action(() => 
                {
                    ClientContext.Default().GameManager.SetDidReconnect(reconnecting);
                    ClientContext.Default().GameManager.SetSelectedGameType(MeldaRa.GameType.Pve);
                    SceneLoader.Instance.LoadScene(SceneName.Battle);
                })
            );
        } 
        
        /// <summary>
        /// Same as LoadPveGame but with the Pvp type, which OnGameJoined later reads to choose the
        /// scene to return to on failure.
        /// </summary>
        public static void LoadPvpGame(bool reconnecting = false) {
            LoadingHelper.Instance.ShowNewLoadingScreen(0.25f,
                new System.Action(() => 
                {
                    ClientContext.Default().GameManager.SetDidReconnect(reconnecting);
                    ClientContext.Default().GameManager.SetSelectedGameType(MeldaRa.GameType.Pvp);
                    SceneLoader.Instance.LoadScene(SceneName.Battle);
                })
            );
        }

        /// <summary>
        /// Unlike the other loaders, this shows no loading screen and sets no game type or
        /// reconnect flag; the request sits in a static field so it survives the scene load.
        /// </summary>
        public static void LoadGameById(long gameId)
        {
            JoinGameRequest = new JoinGameRequest();
            JoinGameRequest.GameId = gameId;
            SceneLoader.Instance.LoadScene(SceneName.Battle);
        }

        void OnEnable() {
            GameManager = ClientContext.Default().GameManager;
            ServerGameEvents = ClientContext.Default().ServerGameEvents;
            // The join result arrives through GameManager, not ServerGameEvents, and is handled by
            // OnGameJoined.
            GameManager.onGameJoinResponse += OnGameJoined;

            ServerGameEvents.onGameCreated += GameCreated;
            ServerGameEvents.onJoin += JoinGame;
            ServerGameEvents.onGameStart += StartGame;
            ServerGameEvents.onTurnOver += TurnOver;
            ServerGameEvents.onGameEnd += EndGame;
            ServerGameEvents.onShuffle += ShuffleBoard;
            ServerGameEvents.onError += OnError;
            ServerGameEvents.onActionContextEnd += OnActionContextEnd;
            ServerGameEvents.onCardPlayed += OnCardPlayed;
            ServerGameEvents.onDeckShuffled += OnDeckShuffled;
            ServerGameEvents.onStatsUpdated += OnStatsUpdated;
            ServerGameEvents.onGameUpdated += OnGameUpdated;
        }

        /// <summary>
        /// Each subscription in OnEnable has its matching removal here; a handler added to only one
        /// list would stay attached to the shared event sources after this object is disabled.
        /// </summary>
        void OnDisable() {
            GameManager.onGameJoinResponse -= OnGameJoined;

            ServerGameEvents.onGameCreated -= GameCreated;
            ServerGameEvents.onJoin -= JoinGame;
            ServerGameEvents.onGameStart -= StartGame;
            ServerGameEvents.onTurnOver -= TurnOver;
            ServerGameEvents.onGameEnd -= EndGame;
            ServerGameEvents.onShuffle -= ShuffleBoard;
            ServerGameEvents.onError -= OnError;
            ServerGameEvents.onActionContextEnd -= OnActionContextEnd;
            ServerGameEvents.onCardPlayed -= OnCardPlayed;
            ServerGameEvents.onDeckShuffled -= OnDeckShuffled;
            ServerGameEvents.onStatsUpdated -= OnStatsUpdated;
            ServerGameEvents.onGameUpdated -= OnGameUpdated;
        }
        // things we do before the game gets going
        void Awake() {
            if (Instance == null) {
                Instance = this;
            } else if (Instance != this) {
                Destroy(gameObject);
            }
            // Static player stats are cleared each time a controller wakes, duplicates included.
            BattlePlayerStatsController.ClearPlayerStats();
        }

        // things that fetch stuff
        void Start() {
            // GetOrCreateComponent reuses a component already on the object; the activity queue is
            // created here but not kept in a field.
            gameObject.GetOrCreateComponent<BoardActivityQueue>(true);
            boardAnimationQueue = gameObject.GetOrCreateComponent<BoardAnimationQueue>(true);
            tileChainController = gameObject.GetOrCreateComponent<TileChainController>(true);
            tileUpdateController = gameObject.GetOrCreateComponent<TileUpdateController>(true);
            // Needs both the chain controller and the board display, so it must come after the
            // lines above.
            tileUpdateController.Initialize(tileChainController, boardDisplayController);

            // AddComponent always adds a new SwapController, unlike the GetOrCreate calls above.
            SwapController swapController = gameObject.AddComponent<SwapController>();
            swapController.Initialize(boardDisplayController);

            if (JoinGameRequest != null) {
                Debug.Log("Join game by id " + JoinGameRequest.GameId);
                GameManager.JoinGame(JoinGameRequest);
                // Cleared after use so the id is applied to one join only.
                JoinGameRequest = null;
            } else {
                GameManager.JoinGame();
            }
        }

        /// <summary>
        /// Pvp games get their own track and return early; other games look up a quest by the
        /// game's name, and if none is found the music is left as is.
        /// </summary>
        void PlayCorrectMusic() {
            if (ClientContext.Default().ClientGame.GameType == MeldaRa.GameType.Pvp) {
                AudioManager.Instance.PlayMusic(MusicClip.BattlePvp, false);
                return;
            }
            Quest quest = StaticData.GetQuestByName(ClientContext.Default().ClientGame.Name);
            if (quest != null)
            {
                // Event quests win first, then the last quest of a zone gets the boss track, and
                // other zones rotate three tracks by zone number mod 3; zone 4 gives 4 % 3 = 1 and
                // plays Battle2.
                if (quest.Category == MeldaRa.QuestCategory.Event) {
                    AudioManager.Instance.PlayMusic(MusicClip.BattleEvent, false);
                }
                else if (quest.IsLastQuestInZone())
                {
                    AudioManager.Instance.PlayMusic(MusicClip.BattleBoss, false);
                }
                else if (quest.GetZoneNumber() % 3 == 0)
                {
                    AudioManager.Instance.PlayMusic(MusicClip.Battle1, false);
                }
                else if (quest.GetZoneNumber() % 3 == 1)
                {
                    AudioManager.Instance.PlayMusic(MusicClip.Battle2, false);
                }
                else if (quest.GetZoneNumber() % 3 == 2)
                {
                    AudioManager.Instance.PlayMusic(MusicClip.Battle3, false);
                }
            }
        }

        public BoardDisplay GetBoardDisplay(int boardId) {
            return boardDisplayController.GetBoardDisplayById(boardId);
        }

        public int GetCurrentActiveBoardId() {
            return boardDisplayController.CurrentBoardId;
        }

        /// <summary>
        /// Extends the animation queue's wait by this many seconds.
        /// </summary>
        public void WaitForBoardEffectDuration(float duration) {
            boardAnimationQueue.AddToEffectDuration(duration);
        }

        public void WaitForBoardActivityQueue(BoardActivityQueue queueToAddTo) {
            boardAnimationQueue.AddBoardActivityQueue(queueToAddTo);
        }
        
        /// <summary>
        /// Only a failed join is handled here; on success this method does nothing.
        /// </summary>
        void OnGameJoined(JoinGameResponse response) {
            Debug.Log("Game joined " + response.JoinGameStage + " " + response.Status);
            if (response.Status != GameFlowStatus.Success) {
                if (GameManager.SelectedGameType == MeldaRa.GameType.Pvp) {
                    // The loading screen is hidden and the popup shown in the scene-loaded
                    // callback, so both happen in the new scene.
                    SceneLoader.Instance.LoadScene(SceneName.GuildWarActive, LoadSceneMode.Single, delegate (SceneName sceneName) {
                        LoadingHelper.Instance.HideNewLoadingScreen();
                        PopupManager.Instance.CreatePopup("Failed", "Failed to join battle, please try again!");
                    });
                    
                } else {
                    SceneLoader.Instance.LoadScene(SceneName.Home, LoadSceneMode.Single, delegate (SceneName sceneName) {
                        LoadingHelper.Instance.HideNewLoadingScreen();
                        PopupManager.Instance.CreatePopup("Failed", "Failed to join battle, please try again!");
                    });
                }

                
            }
        }

        /// <summary>
        /// Stores the current client game's name as the most recently played game.
        /// </summary>
        private void JoinGame(double gameStartTime, GameState gameState) {
            ClientContext.Default().ConnectionScope.SetMostRecentlyPlayedGameName(ClientContext.Default().ClientGame.Name);
        }

        /// <summary>
        /// The empty handlers below are still subscribed in OnEnable, so dropping one means
        /// removing it from both OnEnable and OnDisable.
        /// </summary>
        private void StartGame() {
        }

        public void OnStatsUpdated() {        
        }

        private void OnTileChain(List<TileUpdate> tileUpdates, TileUpdate.Type type, int gameEntityId, int chainCount) {
        }

        /// <summary>
        /// Resetting to -1 means the first tile update of the next turn raises no chain;
        /// TileChainController only reports from the second update on.
        /// </summary>
        private void TurnOver(int entityId) {
            tileChainController.ResetChainCounts();
        }

        /// <summary>
        /// Chat is closed and the result is handed to the victory screen before the coroutine
        /// starts, so that data is set before the Victory scene loads.
        /// </summary>
        private void EndGame(GameEndResponse gameEndResponse) {
            ChatController.Instance.CloseChat();
            VictoryScreenController.SetScreenData(gameEndResponse, ClientContext.Default().ClientGame.GetPlayerTeam().Players, ClientContext.Default().ClientGame.GameType, ClientContext.Default().ClientGame.Name);
            // TeamWon at game end counts as a win for the end effect.
            StartCoroutine(GameEndedCo(gameEndResponse.GameEndStatus == MeldaRa.GameEndStatus.TeamWon));
        }

        IEnumerator GameEndedCo(bool didWin) {
            // Saved so the physics step can be restored exactly after the slow motion.
            float oldFixedDeltaTime = Time.fixedDeltaTime;

            // fixedDeltaTime is scaled by the same 0.2 as timeScale, so physics keeps stepping at
            // the same real-time rate during slow motion.
            Time.fixedDeltaTime = oldFixedDeltaTime * 0.2f;
            Time.timeScale = 0.2f;
            // Told after each time change so particle effects follow the new scale.
            ParticleEffectsController.instance.TimeChanged();

            // WaitForSeconds uses scaled time, so each 0.2-second wait lasts about one real
            // second, about two in all before time is restored.
            yield return new WaitForSeconds(0.2f); //1s real time is 0.2s game time

            ParticleEffectsController.instance.PlayGameEndedEffect(didWin);

            yield return new WaitForSeconds(0.2f); //1s real time is 0.2s game time

            Time.timeScale = 1f;
            Time.fixedDeltaTime = oldFixedDeltaTime;
            ParticleEffectsController.instance.TimeChanged();
            
            // The Victory scene loads only after the two-second fade to black finishes.
            LoadingHelper.Instance.FadeBlack(2.0f, () => {
                SceneLoader.Instance.LoadScene(SceneName.Victory);
            });
        }

        /// <summary>
        /// Only the first board in the list replaces the current one; an empty list makes First()
        /// throw InvalidOperationException.
        /// </summary>
        private void ShuffleBoard(List<ClientBoard> clientBoards) {
            boardDisplayController.ReplaceBoard(clientBoards.First(), () => {
            });
        }

        /// <summary>
        /// Called after all the mini map boards get created
        /// </summary>
        private void OnMiniMapBoardsCreated() {
        }
        
        public void OnCardPlayed(int playerId, MeldaRa.ClientCard card) {
        }

        private void OnDeckShuffled(int gameEntityId) {
        }

        private void OnActionContextEnd() {
        }

        private void OnError(GameResponse.Result result) {
        }

        private void GameCreated() {
            // Music is chosen when the server reports the game created, using the game type and
            // name in ClientGame.
            PlayCorrectMusic();
        }

        private void OnGameUpdated(int gameId) {
        }
    }
}
