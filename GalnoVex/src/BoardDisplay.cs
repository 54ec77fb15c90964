/*
 * Shows one game board as a list of tile controllers and keeps that list in step with game events.
 * It creates, moves, destroys and restyles tiles through helper components, then reports each
 * change through OnBoardUpdatedHandler. Awake must run before CreateNewBoard, because
 * CreateNewBoard resets the mover and destroyer components that Awake gets or adds. CreateNewBoard
 * then builds the tiles, lays out the board and caches each tile's world position, in that order.
 * Location lookups reduce coordinates modulo 8. While enabled, the board also adds a player
 * display at the start of a turn and removes it at the end of that turn.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;
using UnityEngine.UI;
namespace GalnoVex
{
    public class BoardDisplay : MonoBehaviour
    {
        /// <summary>
        /// Set from the client board in CreateNewBoard. It filters turn updates and tags every
        /// board-update notification.
        /// </summary>
        public int BoardId { get; private set; }
        public List<TileController> TileControllers { get; private set; }
        /// <summary>
        /// Set only in SetPosition, from the border image's world position lowered by 0.3 units.
        /// </summary>
        public Vector2 CenterPosition { get; private set; }
        public Vector2 TileSize { get; private set; }
        public BoardActivityQueue TheBoardActivityQueue{get;private set;}
        /// <summary>
        /// True only in Pvp games whose phase-one board list contains this board. In any other game
        /// it stays false.
        /// </summary>
        public bool IsPvpPhaseOneBoard { get; private set; }

        [SerializeField] private TileController TilePrefab = null;
        /// <summary>
        /// Added to both the width and the height of the border image and the static overlay in
        /// SetBoardWorldPosition.
        /// </summary>
        [SerializeField] private float borderOffset = 0;
        [SerializeField] private Image borderImage = null;
        /// <summary>
        /// Overlay that fades in while the tiles are hidden. It is moved to the last sibling so
        /// that it draws above them.
        /// </summary>
        [SerializeField] private CanvasGroup StaticDisplayCanvasGroup = null;
        [SerializeField] private BoardDisplayPlayerDisplay PlayerDisplay = null;

        /// <summary>
        /// Built anew by each CreateNewBoard call. CreateStaticBoard and the two CreateTilesFrom
        /// methods need it to exist first.
        /// </summary>
        private CreateMultipleTilesAnimated TileCreator;
        private MoveMultipleTilesAnimated TileMover;
        /// <summary>
        /// Keyed by tile coordinates and filled only by CreatePointWorldPositions during
        /// CreateNewBoard, so it holds each position as it was when the board was built.
        /// </summary>
        private Dictionary<Point2D, Vector3> pointWorldPositions = new Dictionary<Point2D, Vector3>();
        private DestroyMultipleTilesAnimated MultipleTileDestroyer;
        private RectTransform rectTransform;
        public OnTileCreatedEvent onTileCreated;
        /// <summary>
        /// At most one display per player whose turn is in progress on this board.
        /// </summary>
        private List<BoardDisplayPlayerDisplay> PlayerDisplays = new List<BoardDisplayPlayerDisplay>();
        public OnBoardUpdated OnBoardUpdatedHandler;
        /// <summary>
        /// Handle to the running fade, kept so that a new fade can stop it first.
        /// </summary>
        Coroutine FadeStaticDisplayCoroutine;
        /// <summary>
        /// Set when phase two begins. In phase two, only players on this team get a display.
        /// </summary>
        int PvpPhaseTwoWinnerTeamId;
        /// <summary>
        /// Hiding the tiles fades the overlay in, and showing them fades it out. Stopping any
        /// running fade first keeps two coroutines from pushing the alpha in opposite directions.
        /// </summary>
        public void SetTileVisibility(bool visible)
        {
            foreach (var tileController in TileControllers)
            {
                tileController.SetVisibility(visible);
            }

            if (FadeStaticDisplayCoroutine != null)
            {
                StopCoroutine(FadeStaticDisplayCoroutine);
            }
            FadeStaticDisplayCoroutine = StartCoroutine(FadeStaticDisplayCo(!visible));
        }
        
        /// <summary>
        /// Moves the alpha by 2 × fixedDeltaTime each fixed step, so a full fade from 0 to 1 takes
        /// about half a second. The exact comparison works because MoveTowards lands exactly on the
        /// target.
        /// </summary>
        IEnumerator FadeStaticDisplayCo(bool fadeIn)
        {
            StaticDisplayCanvasGroup.transform.SetAsLastSibling();
            var targetAlpha = fadeIn ? 1 : 0;
            while (StaticDisplayCanvasGroup.alpha != targetAlpha)
            {
                StaticDisplayCanvasGroup.alpha = Mathf.MoveTowards(StaticDisplayCanvasGroup.alpha, targetAlpha, Time.fixedDeltaTime * 2);
                yield return new WaitForFixedUpdate();
            }
            FadeStaticDisplayCoroutine = null;
        }

        // Point2D location to Unity coordinates on the board.
        public Vector2 PositionForCoordinate(Point2D coords)
        {
            // Plain scaling with no modulo: coordinate (3,5) with 100-unit tiles gives (300,500).
            var x = coords.x * TileSize.x;
            var y = coords.y * TileSize.y;
            return new Vector2(x, y);
        }

        public void CreateStaticBoard(int boardId)
        {
            // Rebuilds the tiles of the given board on this display without changing BoardId, so
            // notifications still carry the current id. It depends on TileCreator from an earlier
            // CreateNewBoard.
            ClientBoard clientBoard = ClientContext.Default().ClientGame.GetBoardById(boardId);
            RemoveTiles();
            CreateTilesFromClientBoard(clientBoard, () => { }, true);
        }

        public void SetPosition(Vector3 localPosition)
        {
            transform.localPosition = localPosition;
            // Read after the move so that the center reflects the new position.
            CenterPosition = borderImage.transform.position - Vector3.up * 0.3f;
        }

        // Creates all new tile game objects from a client board when a new board is created. 
        public void CreateNewBoard(ClientBoard clientBoard, float tileSize, BoardDisplayController.OnBoardCreatedEvent callback, bool immediately)
        {
            // Set first, because the object name, the Pvp check and the destroyer setup all use
            // it.
            this.BoardId = clientBoard.Id;
            gameObject.name = "Board" + BoardId;

            if(ClientContext.Default().ClientGame.GameType == GameType.Pvp)
            {
                IsPvpPhaseOneBoard = ClientContext.Default().ClientGame.GetPvpBoards(PvpTurnPhase.One).Exists(x => x.Id == BoardId);
            }
            TileSize = new Vector2(tileSize, tileSize);
            TileCreator = new CreateMultipleTilesAnimated(this, transform, TilePrefab);
            // Clears state left over from a previous board. This relies on Awake having created
            // these components.
            TileMover.Reset();
            MultipleTileDestroyer.Reset();
            MultipleTileDestroyer.SetBoardId(this.BoardId);
            this.TileControllers = this.TileCreator.CreateTilesFromClientBoard(clientBoard, callback, immediately);
            // Layout comes after tile creation, and the position cache comes after layout, because
            // the cache reads each tile's transform position once the board has been placed.
            SetBoardWorldPosition();
            CreatePointWorldPositions();
            SendBoardUpdateNotification(this.BoardId, this.TileControllers);

            //hide inactive boards on initialize
            int mineBoardId = ClientContext.Default().ClientGame.GetMainPlayer().BoardId;
            // Only the main player's board starts visible. Every other board hides its tiles and
            // fades its overlay in.
            SetTileVisibility(mineBoardId == this.BoardId);
        }

        // Takes a Point2d and gets the unity coordinates of that location.
        public Vector2 PointToWorldPosition(Point2D point) {
            // Point (9,2) maps to (1,2). C# % keeps the sign, so (-1,2) stays (-1,2). An unknown
            // point returns Vector2.zero instead of throwing.
            var normalizedPoint = new Point2D(point.x % 8, point.y % 8);
            return (Vector2)(pointWorldPositions.ContainsKey(normalizedPoint) ? pointWorldPositions[normalizedPoint] : Vector3.zero);
        }

        // Destroy multiple tiles with animation.
        public void DestroyTiles(List<TileUpdate> tileUpdates, System.Action callback, int gameEntityId, TileChainContainer chainContainer, bool immediately) {
            // Collects the tile at each update's target, records its cached world position, and
            // queues it before any destruction starts. A location with no tile makes
            // GetTileAtLocation throw, so that batch never reaches BeginDestruction.
            MultipleTileDestroyer.Reset();
            List<TileController> tileControllers = new List<TileController>();
            foreach (TileUpdate tileUpdate in tileUpdates) {
                TileController tileController = GetTileAtLocation(tileUpdate.To);
                tileController.AddDestructionInfo(PointToWorldPosition(tileUpdate.To));
                MultipleTileDestroyer.AddTileToDestroy(tileController);
                tileControllers.Add(tileController);
            }
            MultipleTileDestroyer.BeginDestruction(callback, tileUpdates, gameEntityId, chainContainer, immediately);
            // The tiles leave TileControllers as soon as destruction begins, even while their
            // animation may still be running.
            tileControllers.ForEach(tileController => TileControllers.Remove(tileController));
        }
        
        // Updates multiple tiles as a special tile with animation.
        public void UpdateCardTiles(List<TileUpdate> tileUpdates, System.Action callback, bool immediately)
        {
            // The callback runs as soon as the loop ends, without waiting for any tile animation.
            // No board-update notification is sent here.
            TileController tileController = null;
            for (int i=0; i<tileUpdates.Count; i++)
            {
                tileController = GetTileAtLocation(tileUpdates[i].To);
                if (tileController == null)
                {
                    Debug.LogWarningFormat("Could not get tile with at location {0} ", tileUpdates[i].To);
                    continue;
                }
                tileController.UpdateTileFromSetAsSpecialTile(tileUpdates[i], immediately);
            }
            callback();
        }

        public void UpdateTilesBmTypes(List<TileUpdate> tileUpdates, System.Action callback, bool immediately)
        {
            // The sound plays once per batch. A notification with a one-tile list is sent for each
            // tile updated.
            AudioManager.Instance.PlayEffect(SoundEffect.BattleTileConverted);
            for (int i=0; i<tileUpdates.Count; i++)
            {
                var tileController = GetTileAtLocation(tileUpdates[i].To);
                if (tileController == null)
                {
                    Debug.LogWarningFormat("Could not get tile with at location {0} ", tileUpdates[i].To);
                    continue;
                }
                tileController.UpdateTileFromChangeBmType(tileUpdates[i], immediately);
                SendBoardUpdateNotification(this.BoardId, new List<TileController>() { tileController });
            }
            callback();
        }

        /// <summary>
        /// The same blinded value is applied to every listed coordinate.
        /// </summary>
        public void UpdateTilesBlinded(List<Point2D> tileCoordinates, bool blinded, System.Action callback, bool immediately)
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleTileConverted);
            for (int i = 0; i < tileCoordinates.Count; i++)
            {
                var tileController = GetTileAtLocation(tileCoordinates[i]);
                if (tileController == null)
                {
                    Debug.LogWarningFormat("Could not get tile with at location {0} ", tileCoordinates[i]);
                    continue;
                }
                tileController.UpdateBlinded(blinded, immediately);
                SendBoardUpdateNotification(this.BoardId, new List<TileController>() { tileController });
            }
            callback();
        }

        /// <summary>
        /// Same pattern as UpdateTilesBmTypes, but each tile takes its new tile type from its
        /// update.
        /// </summary>
        public void UpdateTilesTileTypes(List<TileUpdate> tileUpdates, System.Action callback, bool immediately)
        {
            AudioManager.Instance.PlayEffect(SoundEffect.BattleTileConverted);
            for(int i=0; i<tileUpdates.Count; i++)
            {
                TileController tileController = GetTileAtLocation(tileUpdates[i].To);
                if (tileController == null)
                {
                    Debug.LogWarningFormat("Could not get tile with at location {0} ", tileUpdates[i].To);
                    continue;
                }
                tileController.UpdateTileFromChangeTileType(tileUpdates[i], immediately);
                SendBoardUpdateNotification(this.BoardId, new List<TileController>() { tileController });
            }
            callback();
        }
        
        /// <summary>
        /// Unity's Destroy removes the objects at the end of the frame, while the list is cleared
        /// at once. The position cache is left untouched and no notification is sent.
        /// </summary>
        public void RemoveTiles()
        {
            
            foreach(TileController tileController in this.TileControllers)
            {
                Destroy(tileController.gameObject);
            }
            this.TileControllers.Clear();
        }

        /// <summary>
        /// New controllers are appended and announced one by one. RemoveAll then drops list entries
        /// that Unity's overloaded == treats as null, such as destroyed objects. The notification
        /// carries only the new tiles.
        /// </summary>
        public void CreateTilesFromCreateActivity(List<ClientTile> tiles, BoardDisplayController.OnBoardCreatedEvent callback, bool immediately)
        {
            List<TileController> newTileControllers = TileCreator.CreateTilesFromCreateActivity(tiles, callback, immediately);
            foreach (TileController newTileController in newTileControllers)
            {
                TileControllers.Add(newTileController);
                if (this.onTileCreated != null)
                    this.onTileCreated(newTileController);
            }
            TileControllers.RemoveAll(tileController => tileController==null);
            SendBoardUpdateNotification(BoardId, newTileControllers);
        }

        /// <summary>
        /// Same flow as CreateTilesFromCreateActivity, but builds from a whole client board.
        /// CreateStaticBoard uses it.
        /// </summary>
        public void CreateTilesFromClientBoard(ClientBoard clientBoard, BoardDisplayController.OnBoardCreatedEvent callback, bool immediately)
        {
            List<TileController> newTileControllers = this.TileCreator.CreateTilesFromClientBoard(clientBoard, callback, immediately);
            foreach (TileController newTileController in newTileControllers)
            {
                TileControllers.Add(newTileController);
                if (this.onTileCreated != null)
                    this.onTileCreated(newTileController);
            }
            TileControllers.RemoveAll(tileController => tileController == null);
            SendBoardUpdateNotification(this.BoardId, newTileControllers);
        }

        public void RemoveBuffFromTile(int tileId, System.Action callback)
        {
            // GetTileById throws when no tile matches, so the callback only runs if the tile was
            // found.
            TileController tileController = GetTileById(tileId);
            if (tileController != null)
            {
                tileController.RemoveBuffSprite();
            }
            callback();
        }

        public TileController GetTileAtLocation(Point2D point)
        {
            // Linear scan after reducing the coordinates modulo 8: (10,3) matches the tile at
            // (2,3). It throws rather than returning null.
            var normalizedPoint = new Point2D(point.x % 8, point.y % 8);

            for (int i=0; i<TileControllers.Count; i++)
            {
                if(TileControllers[i].Tile.coords.Equals(normalizedPoint))
                {
                    return TileControllers[i];
                }
            }
            throw new UnityException("Counldn't find tile controller at location: " + normalizedPoint);
        }

        /// <summary>
        /// Linear scan by tile id. It throws a UnityException when nothing matches.
        /// </summary>
        public TileController GetTileById(int id)
        {
            for(int i = 0; i < TileControllers.Count; i++)
            {
                if(TileControllers[i].Tile.Id == id)
                {
                    return TileControllers[i];
                }
            }
            throw new UnityException("Couldn't find tile controller with id: " + id);
        }
       
        public void MoveTiles(IEnumerable<MoveTileData> moves, System.Action callback, bool immediately = false)
        {
           // Each move is queued with the board position of its target coordinate and a value of 0
           // when immediate, or -1 otherwise.
           TileMover.Reset();

           foreach(var move in moves)
            {
                var tileController = GetTileAtLocation(move.FromCoordinate);
                var to = PositionForCoordinate(move.ToCoordinate);
                TileMover.AddTileToMove(tileController, to, move.ToCoordinate, immediately ? 0 : -1);
            }
           // On completion this notifies subscribers with the full tile list and then calls the
           // caller's callback. It is attached before BeginMove so that it is in place however
           // quickly the moves end.
           TileMover.OnMovesEndedHandler += () => {
               this.SendBoardUpdateNotification(BoardId, TileControllers);
               callback();
           };
           TileMover.BeginMove();
        }

        // Change the color of the border that represents your board
        public void SetBoardSwapState(bool canSwap)
        {
            // White means the board allows a swap, red means it does not.
            borderImage.color = canSwap ? Color.white : Color.red;
        }

        #region Notifications
        // Sends data about tile updates to other components that subscribe to the OnBoardUpdateHandler.
        private void SendBoardUpdateNotification(int BoardId, List<TileController> tilesUpdated)
        {
            // Keeps the overlay above any tiles that were just created.
            StaticDisplayCanvasGroup.transform.SetAsLastSibling();
            if (this.OnBoardUpdatedHandler != null)
                this.OnBoardUpdatedHandler(BoardId, tilesUpdated);
        }
        #endregion

        #region UnityCallbacks
        void Awake()
        {
            // OnPvpTurnPhaseChange is called at the end so that a board created during phase two
            // already knows the winning team.
            TheBoardActivityQueue = gameObject.GetOrCreateComponent<BoardActivityQueue>();
            TileMover = gameObject.GetOrCreateComponent<MoveMultipleTilesAnimated>();
            MultipleTileDestroyer = gameObject.GetOrCreateComponent<DestroyMultipleTilesAnimated>();
            rectTransform = GetComponent<RectTransform>();
            StaticDisplayCanvasGroup.GetComponent<Image>().sprite = DynamicUI.Instance.GetBoardStaticDisplay();
            OnPvpTurnPhaseChange();
        }

        void OnEnable()
        {
            // Subscriptions live only while the component is enabled. OnDisable can remove them
            // with new delegate instances because delegate removal matches by target and method.
            ClientContext.Default().TurnStateHandler.OnTurnUpdate += new TurnStateHandler.OnTurnUpdateEvent(OnTurnUpdate);
            ClientContext.Default().TurnStateHandler.OnPvpTurnPhaseChange += new TurnStateHandler.OnPvpTurnPhaseChangeEvent(OnPvpTurnPhaseChange);
        }

        void OnDisable()
        {
            ClientContext.Default().TurnStateHandler.OnTurnUpdate -= new TurnStateHandler.OnTurnUpdateEvent(OnTurnUpdate);
            ClientContext.Default().TurnStateHandler.OnPvpTurnPhaseChange -= new TurnStateHandler.OnPvpTurnPhaseChangeEvent(OnPvpTurnPhaseChange);
        }

        private void OnPvpTurnPhaseChange()
        {
            if(ClientContext.Default().ClientGame.GameType != GameType.Pvp)
            {
                return;
            }
            if(ClientContext.Default().TurnStateHandler.PvpTurnPhase == PvpTurnPhase.Two)
            {
                var mainPlayer = ClientContext.Default().ClientGame.GetMainPlayer();
                var mainplayerTeam = ClientContext.Default().ClientGame.GetPlayerTeam(mainPlayer.Id);
                // The main player's team wins phase one when its KeyTilesMatched equals
                // Defaults.PvpPhaseOneMatchesToWin. Otherwise the opponent team is taken.
                PvpPhaseTwoWinnerTeamId = mainplayerTeam.KeyTilesMatched == Defaults.PvpPhaseOneMatchesToWin ? mainplayerTeam.Id :
                    ClientContext.Default().ClientGame.GetOpponentTeam().Id;
            }
        }

        private void OnTurnUpdate(TurnUpdate turnUpdate)
        {
            // Turn updates for other boards are ignored.
            if (turnUpdate.BoardId == BoardId)
            {
                if (turnUpdate.PlayerTurnState == PlayerTurnState.StartOfTurn)
                {
                    var player = ClientContext.Default().ClientGame.GetPlayerById(turnUpdate.PlayerId);

                    if (turnUpdate.PvpTurnPhase != PvpTurnPhase.Two ||
                       (turnUpdate.PvpTurnPhase == PvpTurnPhase.Two && PvpPhaseTwoWinnerTeamId == ClientContext.Default().ClientGame.GetPlayerTeam(player.Id).Id))
                    {
                        if (!PlayerDisplays.Exists(x => x.ClientPlayer.Id == player.Id))
                        {
                            // Clones the serialized PlayerDisplay template under the same parent,
                            // activates the clone and resets its scale.
                            BoardDisplayPlayerDisplay newDisplay = GameObject.Instantiate(PlayerDisplay, this.PlayerDisplay.transform.parent);
                            newDisplay.gameObject.SetActive(true);
                            newDisplay.transform.localScale = Vector3.one;
                            newDisplay.Setup(player);
                            PlayerDisplays.Add(newDisplay);
                        }
                    }
                }
                else if (turnUpdate.PlayerTurnState == PlayerTurnState.EndOfTurn)
                {
                    // Destroys the game object of the first matching display, then RemoveAll drops
                    // every list entry for that player.
                    for (var i = 0; i < PlayerDisplays.Count; i++)
                    {
                        if (PlayerDisplays[i].ClientPlayer.Id == turnUpdate.PlayerId)
                        {
                            UnityEngine.Object.Destroy(PlayerDisplays[i].gameObject);
                            break;
                        }
                    }
                    PlayerDisplays.RemoveAll(x => x.ClientPlayer.Id == turnUpdate.PlayerId);
                }
            }
        }
        #endregion

        #region BoardPosition
        public void SetBoardWorldPosition()
        {
            // Offsets the tile container so that the grid sits around the parent's origin. For
            // example, with a board size of 8 and 100-unit tiles, x = -400 + 50 = -350 and y =
            // -400 - 50 = -450.
            rectTransform.anchoredPosition = new Vector2(
                x: -(Defaults.DefaultBoardSize/2) * TileSize.x + TileSize.x/2,
                y: -(Defaults.DefaultBoardSize / 2) * TileSize.y - TileSize.y / 2);

            RectTransform boardImageRect = borderImage.GetComponent<RectTransform>();
            Vector4 spriteBorder = boardImageRect.GetComponent<Image>().sprite.border;
            Vector2 boardImageSize = new Vector2(Defaults.DefaultBoardSize * TileSize.x, Defaults.DefaultBoardSize * TileSize.y);
            // Tiles are centered on coordinate × size, so the grid's middle is half the grid size
            // minus half a tile: (350,350) in the example above.
            boardImageRect.anchoredPosition = new Vector2(
                x: boardImageSize.x / 2  - TileSize.x / 2,
                y: boardImageSize.y / 2  - TileSize.y / 2) ;

            // Sprite.border is (left, bottom, right, top), so only the left and bottom border
            // widths, plus borderOffset, are added to the grid size.
            boardImageRect.sizeDelta = new Vector2(
                x: boardImageSize.x+ spriteBorder.x + borderOffset, 
                y: boardImageSize.y + spriteBorder.y + borderOffset);

            // The static overlay gets the same center and size as the border image so that it
            // covers exactly the same area.
            RectTransform staticImageRect = StaticDisplayCanvasGroup.GetComponent<RectTransform>();
            staticImageRect.anchoredPosition = new Vector2(
                x: boardImageSize.x / 2 - TileSize.x / 2,
                y: boardImageSize.y / 2 - TileSize.y / 2);
            staticImageRect.sizeDelta = new Vector2(
                x: boardImageSize.x + spriteBorder.x + borderOffset,
                y: boardImageSize.y + spriteBorder.y + borderOffset);
        }

        private void CreatePointWorldPositions()
        {
            // Dictionary.Add throws if two tiles share coordinates.
            pointWorldPositions.Clear();
            foreach (TileController tileController in TileControllers)
            {
                pointWorldPositions.Add(tileController.Tile.coords, tileController.transform.position);
            }
        }
        #endregion
        /// <summary>
        /// Signature of OnBoardUpdatedHandler. It receives either the tiles just changed or the
        /// whole tile list.
        /// </summary>
        public delegate void OnBoardUpdated(int boardId, List<TileController> tiles);
        public delegate void OnTileCreatedEvent(TileController tileController);
    }
}
