/*
 * Builds one BoardDisplay per server board, lays the boards out on a grid and switches the visible
 * board and camera as turns start. Server events reach the handlers subscribed in OnEnable:
 * BoardsCreated instantiates the displays, OnJoinGame then shows the main player's board, and
 * OnStartTurn and OnPvpTurnPhaseChange later move focus or rearrange boards. Every lookup goes
 * through GetBoardDisplayById, which throws for an unknown id, so a board must be created before
 * it is shown, hidden or replaced. CurrentBoardId records the board whose tiles are visible, and
 * SwitchToBoard hides that board before showing another.
 */
using System;
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GalnoVex
{
    public class BoardDisplayController : MonoBehaviour
    {
        public delegate void OnBoardCreatedEvent();

        public delegate void OnBoardTilesUpdatedEvent(int boardId, List<TileController> tiles);

        [SerializeField]
        private BoardDisplay boardDisplayPrefab;

        [SerializeField]
        private GameObject pvpCrystalPrefab;

        /// <summary>
        /// Set in Awake, so it stays null until this component wakes, and a later instance
        /// overwrites it.
        /// </summary>
        public static BoardDisplayController Instance;

        public OnBoardTilesUpdatedEvent onBoardTilesUpdated;
        /// <summary>
        /// Starts as an empty handler so OnBoardCreated can invoke it without a null check when
        /// nobody has subscribed.
        /// </summary>
        public OnBoardCreatedEvent onBoardCreated = () => { };

        /// <summary>
        /// Written by OnChainBonusUpdate and read by OnStartTurn to pick the PvE transition.
        /// </summary>
        private ChainBonusUpdate ChainBonusUpdate;

        /// <summary>
        /// Holds every display created by BoardsCreated or ReplaceBoard. Lookups by board id scan
        /// this list in order.
        /// </summary>
        private List<BoardDisplay> boardDisplays = new List<BoardDisplay>();

        private Dictionary<int, GameObject> pvpTeamCrystals = new Dictionary<int, GameObject>();
        private List<ClientBoard> Boards;

        public int CurrentBoardId { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            // Each subscription here has a matching removal in OnDisable, so a disabled controller
            // does not react to these events.
            ClientContext.Default().TurnStateHandler.OnStartTurn += OnStartTurn;
            ClientContext.Default().ServerGameEvents.onJoin += OnJoinGame;
            ClientContext.Default().ServerGameEvents.onBoardsCreated += BoardsCreated;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate += OnChainBonusUpdate;
            ClientContext.Default().TurnStateHandler.OnPvpTurnPhaseChange += OnPvpTurnPhaseChange;
        }

        private void OnDisable()
        {
            ClientContext.Default().TurnStateHandler.OnStartTurn -= OnStartTurn;
            ClientContext.Default().ServerGameEvents.onJoin -= OnJoinGame;
            ClientContext.Default().ServerGameEvents.onBoardsCreated -= BoardsCreated;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate -= OnChainBonusUpdate;
            ClientContext.Default().TurnStateHandler.OnPvpTurnPhaseChange -= OnPvpTurnPhaseChange;
        }

        /// <summary>
        /// In PvP, the boards for the current phase are packed three to a row from the origin.
        /// Every other board is parked at (15000, 15000, 0), away from the positions the camera is
        /// sent to.
        /// </summary>
        private void OnPvpTurnPhaseChange()
        {
            if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
            {
                {
                    var column = 0;
                    var row = 0;
                    var scale = 1.25f;
                    foreach (var boardDisplay in boardDisplays)
                    {
                        // This is the default for boards outside the current phase; only matching
                        // boards overwrite it below.
                        var pos = new Vector3(15000, 15000, 0);

                        // Phase One shows the boards flagged IsPvpPhaseOneBoard and phase Two
                        // shows the unflagged ones, so each board is laid out in exactly one of
                        // the two phases.
                        if ((ClientContext.Default().TurnStateHandler.PvpTurnPhase == PvpTurnPhase.One && boardDisplay.IsPvpPhaseOneBoard)
                            || ClientContext.Default().TurnStateHandler.PvpTurnPhase == PvpTurnPhase.Two && !boardDisplay.IsPvpPhaseOneBoard)
                        {
                            // column drives x and row drives y. Boards sit 1.25 board
                            // widths apart, so the fourth active board lands at x = 0, y =
                            // DefaultBoardSize * TileSize * 1.25.
                            pos = new Vector3(column * MeldaRa.Defaults.DefaultBoardSize * ClientDefaults.TileSize * scale,
                                row * MeldaRa.Defaults.DefaultBoardSize * ClientDefaults.TileSize * scale, 0);
                            column++;
                            // Wraps after three active boards, so the row length does not depend
                            // on the total board count, unlike BoardsCreated.
                            if (column >= 3)
                            {
                                column = 0;
                                row++;
                            }
                        }
                        
                        boardDisplay.SetPosition(pos);
                    }
                }
            }
        }

        private void OnChainBonusUpdate(ChainBonusUpdate update)
        {
            ChainBonusUpdate = update;
        }

        /// <summary>
        /// Only the start of the main player's turn moves focus, and it always returns to the main
        /// player's own board. For game types other than PvE and PvP, no switch happens.
        /// </summary>
        private void OnStartTurn(ClientPlayer player)
        {
            if (player.Id == ClientContext.Default().ClientGame.GetMainPlayer().Id)
            {
                BoardDisplayTransitionType transitionType = BoardDisplayTransitionType.Normal;

                if (ClientContext.Default().ClientGame.GameType == GameType.Pve)
                {
                    // Holds the last chain bonus update received, which is null until the first
                    // one arrives. Only the ReadyForActivation stage gives the weak transition.
                    transitionType = (ChainBonusUpdate != null && ChainBonusUpdate.ChainBonusStage == ChainBonusStage.ReadyForActivation) ? BoardDisplayTransitionType.Weak : BoardDisplayTransitionType.Normal;
                    SwitchToBoard(ClientContext.Default().ClientGame.GetMainPlayerBoard().Id, transitionType);
                }
                else if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
                {
                    transitionType = ClientContext.Default().TurnStateHandler.CurrentTurnUpdate.PvpTurnPhase == PvpTurnPhase.Two
                        ? BoardDisplayTransitionType.Strong
                        : BoardDisplayTransitionType.Normal;

                    SwitchToBoard(ClientContext.Default().ClientGame.GetMainPlayerBoard().Id, transitionType);
                }
            }
        }

        /// <summary>
        /// BoardsCreated must already have built the main player's display, or the lookup throws.
        /// Passing instantly as true places the camera without the pan and zoom animation.
        /// </summary>
        private void OnJoinGame(double gameStartTime, GameState gameState)
        {
            //Initialize boards for game
            ShowBoardDisplay(ClientContext.Default().ClientGame.GetMainPlayerBoard().Id, true);
            // Set after the show call, which does not read it; SwitchToBoard later hides this
            // board first.
            CurrentBoardId = ClientContext.Default().ClientGame.GetMainPlayer().BoardId;
            if (ClientContext.Default().ClientGame.GameType == GameType.Pvp)
            {
                InitializeTeamCrystals();
            }
        }

        /// <summary>
        /// Each row holds Boards.Count / 2 boards, so 6 boards give two rows of three, each 1.25
        /// board widths from its neighbours. With a single board the divisor is 0, and that board
        /// still sits at the origin.
        /// </summary>
        private void BoardsCreated(List<ClientBoard> boards)
        {
            Boards = boards;
            {
                var column = 0;
                var row = 0;
                var scale = 1.25f;
                for (int i = 0; i < Boards.Count; i++)
                {
                    // Each display's creation callback reaches onBoardCreated through
                    // OnBoardCreated.
                    var newBoardDisplay = CreateBoardDisplay(Boards[i], OnBoardCreated);
                    newBoardDisplay.SetPosition(new Vector3(column * MeldaRa.Defaults.DefaultBoardSize * ClientDefaults.TileSize * scale, row * MeldaRa.Defaults.DefaultBoardSize * ClientDefaults.TileSize * scale, 0));
                    column++;
                    if (column >= Boards.Count / 2)
                    {
                        column = 0;
                        row++;
                    }
                    boardDisplays.Add(newBoardDisplay);
                }
            }
        }

        private void OnBoardCreated()
        {
            onBoardCreated();
        }

        /// <summary>
        /// Instantiates the prefab under this controller with unit local scale, builds the board's
        /// tiles, and forwards the display's tile updates to onBoardTilesUpdated. Callers set the
        /// position themselves.
        /// </summary>
        private BoardDisplay CreateBoardDisplay(ClientBoard board, OnBoardCreatedEvent callback)
        {
            BoardDisplay newBoardDisplay = Object.Instantiate(boardDisplayPrefab);
            newBoardDisplay.transform.SetParent(transform);
            newBoardDisplay.transform.localScale = Vector3.one;
            newBoardDisplay.CreateNewBoard(board, ClientDefaults.TileSize, callback, false);
            newBoardDisplay.OnBoardUpdatedHandler += OnBoardTilesUpdated;
            return newBoardDisplay;
        }

        /// <summary>
        /// The replacement keeps the old world position. It is given the caller's callback, so
        /// onBoardCreated is not raised. Throws if no display has board.Id.
        /// </summary>
        public void ReplaceBoard(ClientBoard board, Action callback)
        {
            BoardDisplay existingBoardDisplay = GetBoardDisplayById(board.Id);
            var pos = existingBoardDisplay.transform.position;
            // The old display leaves the list before the new one is added, so GetBoardDisplayById
            // cannot return the destroyed display.
            boardDisplays.RemoveAll(bd => bd.BoardId == board.Id);
            GameObject.Destroy(existingBoardDisplay.gameObject);
            // The wrapper lets callback be null.
            var replacementBoardDisplay = CreateBoardDisplay(board, () => callback?.Invoke());
            replacementBoardDisplay.transform.position = pos;
            boardDisplays.Add(replacementBoardDisplay);
        }

        /// <summary>
        /// Keeps the display and its position, and clears its tile objects before rebuilding them
        /// from board.
        /// </summary>
        public void ReplaceBoardTiles(ClientBoard board)
        {
            BoardDisplay boardDisplay = GetBoardDisplayById(board.Id);
            boardDisplay.RemoveTiles();
            boardDisplay.CreateTilesFromClientBoard(board, () => { }, true);
        }

        /// <summary>
        /// Returns the first display whose id matches. It throws UnityException instead of
        /// returning null when no display has the id.
        /// </summary>
        public BoardDisplay GetBoardDisplayById(int boardId)
        {
            for (int i = 0; i < boardDisplays.Count; i++)
            {
                if (boardDisplays[i].BoardId == boardId)
                {
                    return boardDisplays[i];
                }
            }

            throw new UnityException("Can't find board with board id: " + boardId);
        }

        /// <summary>
        /// Plays the transition sound on every call, even when boardId is already shown.
        /// </summary>
        public void SwitchToBoard(int boardId, BoardDisplayTransitionType transitionType = BoardDisplayTransitionType.Normal)
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleBoardTransition);

            bool isShowingSameBoard = CurrentBoardId == boardId;

            // Must run before CurrentBoardId is overwritten, because HideBoard needs the old id.
            if (CurrentBoardId != boardId)
            {
                HideBoard(CurrentBoardId);
            }

            CurrentBoardId = boardId;
            // isShowingSameBoard keeps the camera still when focus stays on the same board; the
            // tiles are made visible either way.
            ShowBoardDisplay(boardId, false, isShowingSameBoard);
        }

        private void ShowBoardDisplay(int boardId, bool instantly = false, bool isShowingSameBoard = false)
        {
            BoardDisplay boardDisplay = GetBoardDisplayById(boardId);

            if (!isShowingSameBoard)
            {
                // The camera is sent to the display's world position, and GridCameraController
                // adds its own offset to it.
                GridCameraController.Instance.ZoomToBoardPosition(boardDisplay.transform.position, instantly);
            }

            boardDisplay.SetTileVisibility(true);
        }

        private void HideBoard(int boardId)
        {
            BoardDisplay boardDisplay = GetBoardDisplayById(boardId);
            boardDisplay.SetTileVisibility(false);
        }

        /// <summary>
        /// The null check is needed because this delegate, unlike onBoardCreated, has no default
        /// handler.
        /// </summary>
        private void OnBoardTilesUpdated(int boardId, List<TileController> tiles)
        {
            if (onBoardTilesUpdated != null)
            {
                onBoardTilesUpdated(boardId, tiles);
            }
        }

        private void InitializeTeamCrystals()
        {
            {
                pvpTeamCrystals.Clear();
            }
        }
    }
}
