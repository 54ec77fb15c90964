/*
 * Tracks the player's choices for the next game (type, name, id, deck, AI slot, group-finder
 * zones), turns them into join or create requests sent through the client, and routes the server's
 * game messages to the shared ServerGameEvents hub. The constructor subscribes OnBmMessage to
 * seven message kinds, and that handler branches on which message part is present. Successful
 * GameResponse messages update local flags, the battle deck and, through the context's
 * GameUpdateHandler, the client-side game model; the matching event is raised afterwards. A
 * successful GameCreated response stores the client game and adds subscriptions that forward
 * in-game update messages straight to GameUpdateHandler. The argument-free JoinGame reads the
 * stored selections and clears most of them after sending, so the setters must be called again
 * before the next join.
 */
using System.Collections.Generic;
using Facebook.Unity;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    public class GameManager
    {
        public delegate void OnGameJoinResponse(JoinGameResponse response);

        public delegate void OnCreateGameResponse(CreateGameResponse response);

        /// <summary>
        /// OnBmMessage calls this for every JoinGameResponse without a null check, so a handler
        /// must be assigned before any join reply can arrive.
        /// </summary>
        public OnGameJoinResponse onGameJoinResponse;

        /// <summary>
        /// Optional, unlike onGameJoinResponse: OnBmMessage checks it for null before calling it.
        /// </summary>
        public OnCreateGameResponse onCreateGameResponse;

        /// <summary>
        /// The context's ServerGameEvents and Client are read once here and cached, so both must
        /// already be set. The selection list starts empty, so JoinGame sends an empty zone list
        /// when no group-finder zones were chosen.
        /// </summary>
        public GameManager(ClientContext clientContext)
        {
            PveGroupFinderSelections = new List<string>();
            ClientContext = clientContext;
            ServerGameEvents = ClientContext.ServerGameEvents;
            Client = ClientContext.Client;
            // All seven subscriptions share one handler. OnBmMessage tells them apart with
            // HasMessage, and it treats any message that no earlier branch matches as a
            // GameResponse.
            Client.Subscribe(BmMessageType.JoinGameResponse, OnBmMessage);
            Client.Subscribe(BmMessageType.CreateGameResponse, OnBmMessage);
            Client.Subscribe(BmMessageType.GameResponse, OnBmMessage);
            Client.Subscribe(BmMessageType.GameEndResponse, OnBmMessage);
            Client.Subscribe(BmMessageType.ActionContextEnd, OnBmMessage);
            Client.Subscribe(BmMessageType.ChainBonusUpdate, OnBmMessage);
            Client.Subscribe(BmMessageType.MonsterAbilityUsed, OnBmMessage);
        }

        /// <summary>
        /// Set to true only by a successful GameCreated response, and set to false by
        /// GameEndResponse.
        /// </summary>
        public bool IsGamePlaying { get; private set; }
        public bool DidReconnect { get; private set; }
        public string SelectedGameName { get; private set; }
        public string SwapToken { get; private set; }
        /// <summary>
        /// OnBmMessage clears this when any SwapTiles response arrives and when a swap lock fails
        /// with LockSwapFail.
        /// </summary>
        public ClientTileSwap PendingSwap { get; private set; }
        public GameType SelectedGameType { get; private set; }
        public DeckData BattleDeckData { get; private set; }

        /// <summary>
        /// Zero means no game id was chosen. JoinGame resets it to zero after sending.
        /// </summary>
        private long SelectedGameId { get; set; }

        private string SelectedDeckId { get; set; }

        private string SelectedPvpGameSlotId { get; set; }

        private Client Client { get; set; }

        private ServerGameEvents ServerGameEvents { get; set; }

        private ClientContext ClientContext { get; set; }

        /// <summary>
        /// The caller's list reference is stored rather than copied, so changes the caller later
        /// makes to that list show up in the next JoinGame request.
        /// </summary>
        private List<string> PveGroupFinderSelections { get; set; }

        /// <summary>
        /// Sent with the next argument-free JoinGame and recorded on the connection scope. JoinGame
        /// resets it to false afterwards.
        /// </summary>
        public bool UsingGroupFinder { get; set; }

        public void SetDidReconnect(bool didReconnect)
        {
            DidReconnect = didReconnect;
        }

        public void SetSwapToken(string swapToken)
        {
            SwapToken = swapToken;
        }

        public void SetPendingSwap(ClientTileSwap swap)
        {
            PendingSwap = swap;
        }

        public void SetSelectedDeckId(string deckId)
        {
            SelectedDeckId = deckId;
        }

        public void SetSelectedGameId(long gameId)
        {
            SelectedGameId = gameId;
        }

        public void SetSelectedGameName(string gameName)
        {
            SelectedGameName = gameName;
        }

        public void SetSelectedPvpGameSlotId(string slotShortId)
        {
            SelectedPvpGameSlotId = slotShortId;
        }

        public void SetSelectedGameType(GameType gameType)
        {
            SelectedGameType = gameType;
        }

        public void SetBattleDeckData(DeckData deckData)
        {
            BattleDeckData = deckData;
        }

        public void SetPveGroupFinderSelections(List<string> zoneIds)
        {
            PveGroupFinderSelections = zoneIds;
        }

        /// <summary>
        /// Only builds the request. No join stage is set here, unlike JoinGameQueue and JoinGame().
        /// The request is sent by passing it to JoinGame(JoinGameRequest).
        /// </summary>
        public JoinGameRequest CreatePvpGameRequest(long gameId, string deckId = null, string aiSlotId = null)
        {
            return new JoinGameRequest
            {
                GameId = gameId,
                DeckId = deckId,
                AiSlotId = aiSlotId
            };
        }

        public JoinGameRequest CreatePveStoryGameRequest(string gameName, string deckId = null)
        {
            return new JoinGameRequest
            {
                GameName = gameName,
                DeckId = deckId,
            };
        }

        /// <summary>
        /// Marks only the request as group finder. The manager's own UsingGroupFinder property is
        /// left unchanged.
        /// </summary>
        public JoinGameRequest CreatePveGroupFinderRequest(List<string> zoneIds, string deckId = null)
        {
            return new JoinGameRequest
            {
                ZoneIds = zoneIds,
                DeckId = deckId,
                UsingGroupFinder = true
            };
        }
        /// <summary>
        /// Sends immediately with the Create stage. It sets no deck and ignores every stored
        /// selection.
        /// </summary>
        public void JoinGameQueue(long gameId, string aiSlotId)
        {
            JoinGameRequest joinGameRequest = new JoinGameRequest();
            joinGameRequest.GameId = gameId;
            joinGameRequest.AiSlotId = aiSlotId;
            joinGameRequest.JoinGameStage = JoinGameStage.Create;
            Client.SendGameMessage(joinGameRequest);
        }

        /// <summary>
        /// Sends the request as given. No stored selection is read or cleared.
        /// </summary>
        public void JoinGame(JoinGameRequest request)
        {
            Client.SendGameMessage(request);
        }

        /// <summary>
        /// Builds the request from the stored selections. For example, after SetSelectedGameType,
        /// SetSelectedGameName and SetSelectedDeckId(""), the request carries that type and name,
        /// SelectedGameId (0 if it was never set), the zone list, and no DeckId, because empty ids
        /// are skipped.
        /// </summary>
        public void JoinGame()
        {
            JoinGameRequest joinGameRequest = new JoinGameRequest();
            joinGameRequest.GameType = SelectedGameType;
            joinGameRequest.GameName = SelectedGameName;
            joinGameRequest.GameId = SelectedGameId;
            joinGameRequest.ZoneIds = PveGroupFinderSelections;
            joinGameRequest.JoinGameStage = JoinGameStage.Join;
            joinGameRequest.UsingGroupFinder = UsingGroupFinder;

            // Slot and deck ids are copied only when non-empty, so a null or empty value leaves
            // those request fields unset.
            if (!string.IsNullOrEmpty(SelectedPvpGameSlotId))
            {
                joinGameRequest.AiSlotId = SelectedPvpGameSlotId;
            }

            if (!string.IsNullOrEmpty(SelectedDeckId))
            {
                joinGameRequest.DeckId = SelectedDeckId;
            }

            // Goes through ClientContext.Default() rather than the context passed to the
            // constructor.
            ClientContext.Default().ConnectionScope.SetUsedGroupFinder(UsingGroupFinder);

            UnityEngine.Debug.LogFormat("Client requesting game join with name: {0}, type: {1}, Id: {2} ", SelectedGameName, SelectedGameType.ToString(), SelectedGameId);
            Client.SendGameMessage(joinGameRequest);

            // Cleared after sending so that a later join cannot reuse this game's id, slot, deck
            // or group-finder flag. SelectedGameType, SelectedGameName and the zone list are kept.
            SelectedGameId = 0;
            SelectedPvpGameSlotId = null;
            SelectedDeckId = null;
            UsingGroupFinder = false;
        }

        /// <summary>
        /// The game name comes from SelectedGameName, so SetSelectedGameName must be called first
        /// if a name is wanted; the name is not cleared afterwards. The reply comes back through
        /// onCreateGameResponse.
        /// </summary>
        public void CreateGame(GameType gameType,  GameSubType gameSubType, List<string> inviteShortIds)
        {
            var createGameRequest = new CreateGameRequest();
            createGameRequest.GameType = gameType;
            createGameRequest.GameSubType = gameSubType;
            createGameRequest.InviteShortIds = inviteShortIds;
            createGameRequest.GameName = SelectedGameName;
            Client.SendGameMessage(createGameRequest);
        }

        /// <summary>
        /// The checks run in order and only the first matching part is handled, so a message
        /// carrying several parts raises a single branch.
        /// </summary>
        private void OnBmMessage(BmMessage bmMessage)
        {
            if (bmMessage.HasMessage(BmMessageType.GameEndResponse))
            {
                IsGamePlaying = false;
                ServerGameEvents.onGameEnd.Invoke(bmMessage.GameEndResponse);
            }

            else if (bmMessage.HasMessage(BmMessageType.MonsterAbilityUsed))
            {
                ServerGameEvents.onMonsterAbilityUsed(bmMessage.MonsterAbilityUsed.MonsterId, bmMessage.MonsterAbilityUsed.AbilityId);
            }
            else if (bmMessage.HasMessage(BmMessageType.ActionContextEnd))
            {
                ServerGameEvents.onActionContextEnd();
            }
            else if (bmMessage.HasMessage(BmMessageType.ChainBonusUpdate))
            {
                ServerGameEvents.OnChainBonusUpdate(bmMessage.ChainBonusUpdate);
            }
            else if (bmMessage.HasMessage(BmMessageType.JoinGameResponse))
            {
                onGameJoinResponse(bmMessage.JoinGameResponse);
            }
            else if (bmMessage.HasMessage(BmMessageType.CreateGameResponse))
            {
                if (onCreateGameResponse != null)
                {
                    onCreateGameResponse(bmMessage.CreateGameResponse);
                }
            }
            else
            {
                // Any message that reaches this branch is assumed to carry a GameResponse.
                GameResponse response = bmMessage.GameResponse;

                // Only successful responses update local state. Events below, except GameCreated,
                // are raised whatever the result, so handlers must check result themselves.
                if (response.result == GameResponse.Result.Success)
                {
                    // The client game is stored before any update-handler call that needs it,
                    // because the handler's tile and shuffle branches read
                    // ClientContext.ClientGame.
                    if (response.responseType == GameResponse.ResponseType.GameCreated)
                    {
                        IsGamePlaying = true;
                        OnGameCreated(response);
                    }

                    // Only successful responses reach the update handler. A failed Tiles or
                    // Shuffle response therefore leaves the boards unchanged, even though its
                    // event still fires below.
                    ClientContext.GameUpdateHandler.Update(bmMessage);
                }

                switch (response.responseType)
                {
                    case GameResponse.ResponseType.Tutorial:
                        ServerGameEvents.OnTutorial(response.TutorialPhase);
                        break;

                    case GameResponse.ResponseType.GameCreated:
                        if (response.result == GameResponse.Result.Success)
                        {
                            ServerGameEvents.onGameCreated();
                        }

                        break;

                    case GameResponse.ResponseType.DeckUpdate:
                        // Only the main player's deck becomes BattleDeckData, which TileMatched
                        // later updates. Other players' decks are only passed on to the event.
                        if (ClientContext.Default().ClientGame.IsMainPlayer(response.GameEntityId))
                        {
                            BattleDeckData = response.DeckData;
                        }

                        ServerGameEvents.onDeckUpdated(response.GameEntityId, response.DeckData);
                        break;

                    case GameResponse.ResponseType.TileMatched:
                        // Until a main-player DeckUpdate has set BattleDeckData, TileMatched
                        // responses are dropped and raise no event.
                        if (BattleDeckData != null)
                        {
                            DeckSlot slot = BattleDeckData.GetSlot(response.DeckSlotCounters.SlotId);
                            // Replaces the counters on the slot object held in BattleDeckData, so
                            // anything reading BattleDeckData sees the new counters.
                            slot.DeckSlotCounters = response.DeckSlotCounters;
                            ServerGameEvents.OnTileMatched(response.GameEntityId);
                        }

                        break;

                    case GameResponse.ResponseType.Join:
                        if (response.result == GameResponse.Result.Success)
                        {
                            ServerGameEvents.onJoin(response.GameStartTime, response.GameState);
                        }
                        else
                        {
                            UnityEngine.Debug.Log("Join error " + response.result);
                        }

                        break;

                    case GameResponse.ResponseType.RoundStart:
                        ServerGameEvents.onGameStart();
                        break;

                    case GameResponse.ResponseType.ShuffleTiles:
                        ServerGameEvents.onBoardsCreated(response.ClientBoards);
                        break;

                    case GameResponse.ResponseType.LockSwap:
                        OnSwapLockRequest(response.result);
                        break;

                    // Every SwapTiles response drops the pending swap and goes through the swap
                    // error event. The result is passed along so handlers can check it.
                    case GameResponse.ResponseType.SwapTiles:
                        PendingSwap = null;
                        ServerGameEvents.onTileSwapError(response.result);
                        break;

                    case GameResponse.ResponseType.SwapSuccess:
                        ServerGameEvents.onTileSwap();
                        break;
                    case GameResponse.ResponseType.GetSwapToken:
                        SetSwapToken(response.SwapToken);
                        break;

                    case GameResponse.ResponseType.Tiles:
                        ServerGameEvents.onTileUpdates(response.TileUpdates);
                        break;

                    case GameResponse.ResponseType.TurnOver:
                        ServerGameEvents.onTurnOver(response.GameEntityId);
                        break;

                    case GameResponse.ResponseType.Shuffle:
                        ServerGameEvents.onShuffle(response.ClientBoards);
                        break;
                    case GameResponse.ResponseType.Error:
                        ServerGameEvents.onError(response.result);
                        break;
                    case GameResponse.ResponseType.CardPlayed:
                        // Staff cards and all other cards are reported through separate events.
                        if (response.CardPlayed.IsStaffCard())
                        {
                            ServerGameEvents.onCardPlayed(response.GameEntityId, response.CardPlayed);
                        }
                        else
                        {
                            ServerGameEvents.onExecutiveCardPlayed(response.GameEntityId, response.CardPlayed);
                        }

                        break;

                    case GameResponse.ResponseType.ExecCardPlayError:
                        // Only failures raise the event; a success result is dropped.
                        if (response.result != GameResponse.Result.Success)
                        {
                            ServerGameEvents.onExecutiveCardError();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Only Success and LockSwapFail are acted on. Any other result raises nothing and keeps
        /// PendingSwap.
        /// </summary>
        private void OnSwapLockRequest(GameResponse.Result result)
        {
            if (result == GameResponse.Result.Success)
            {
                ServerGameEvents.onSwapLockSuccess();
            }
            else if (result == GameResponse.Result.LockSwapFail)
            {
                PendingSwap = null;
                ClientContext.ServerGameEvents.onSwapLockFailed();
            }
        }

        /// <summary>
        /// The order matters. The client game is stored and the handler notified before the in-game
        /// subscriptions start, because those updates read ClientContext.ClientGame.
        /// </summary>
        private void OnGameCreated(GameResponse response)
        {
            ClientContext.SetClientGame(response.ClientGame);
            ClientContext.GameUpdateHandler.OnClientGameCreated();
            Client.Subscribe(BmMessageType.WaveUpdate, ClientGameUpdate);
            Client.Subscribe(BmMessageType.BuffUpdate, ClientGameUpdate);
            Client.Subscribe(BmMessageType.StatsUpdate, ClientGameUpdate);
            Client.Subscribe(BmMessageType.BoardUpdate, ClientGameUpdate);
            Client.Subscribe(BmMessageType.TurnUpdates, ClientGameUpdate);
            Client.Subscribe(BmMessageType.PlayerStateChange, ClientGameUpdate);
        }

        /// <summary>
        /// Forwards in-game updates without any result check, unlike GameResponse messages in
        /// OnBmMessage.
        /// </summary>
        private void ClientGameUpdate(BmMessage bmMessage)
        {
            ClientContext.GameUpdateHandler.Update(bmMessage);
        }
    }
}
