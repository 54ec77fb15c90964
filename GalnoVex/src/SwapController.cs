/*
 * Turns a drag on the board into a tile swap request and animates the outcome. Swapping is enabled
 * when the game starts or is joined already started; Update then reads mouse drags on desktop or
 * the first touch on mobile to pick a start tile and a target. MoveTiles checks turn state, timer,
 * camera, board queue and adjacency, disables input, slides the two tiles into each other's places
 * and sends the request once both arrive. On lock success DoSwap is called and the swap event
 * re-enables input; lock failure or a swap error aborts, sliding the tiles back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

namespace GalnoVex
{
	public class SwapController : MonoBehaviour
	{
		#region Singleton
		public static SwapController Instance;
		#endregion
		
		#region Events
		public delegate void OnSwapFinished();
		public OnSwapFinished onSwapFinished;
		
		public delegate void OnSwapAborted();
		public OnSwapAborted onSwapAborted;
		#endregion
		
		#region Members
		private bool SwapEnabled;
		private BoardDisplayController BoardDisplayController;
		private TileController FromTile;
		private TileController ToTile;
		private MoveMultipleTilesAnimated TileMover;
		private Vector2 FromTileOriginalPosition;
		private Vector2 ToTileOriginalPosition;
		private Vector2 MouseClickPosition;
		/// <summary>
		/// Minimum pointer travel in screen pixels before a desktop drag counts as a swap.
		/// </summary>
		private float SwapThreshold = 3.0f;
		/// <summary>
		/// Board of the pressed tile, used for the neighbour lookup and the activity queue check.
		/// </summary>
		private int CurrentBoardId;
		private Vector3 LastMatchedTilePosition;
		#endregion
		
		#region Monobehaviour
		private void Awake()
		{
			Instance = this;
		}
		#endregion
		
		public void Initialize(BoardDisplayController boardDisplayController)
		{
			BoardDisplayController = boardDisplayController;
		}
		
		public Vector2 GetLastMatchedTilePosition()
		{
			return LastMatchedTilePosition;
		}
		
		private void Start()
		{
			// Added at runtime; ResetTileState and ReturnTiles use it, so they need Start to have
			// run.
			TileMover = gameObject.AddComponent<MoveMultipleTilesAnimated>();
			
			MeldaRa.ClientModels.ServerGameEvents sge = ClientContext.Default().ServerGameEvents;
			sge.onJoin += OnGameJoined;
			sge.onGameStart += OnGameStarted;
			// These four use plain assignment, replacing any handler already set on the shared
			// event object, unlike the two += subscriptions above.
			sge.onSwapLockFailed = OnSwapLockFailed;
			sge.onSwapLockSuccess = OnSwapLockSuccess;
			sge.onTileSwapError = OnTileSwapError;
			sge.onTileSwap = OnTileSwap;
		}
		
		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.T))
			{
				Debug.Log("Is swap enabled?: " + SwapEnabled);
			}
			
			// Input is ignored while a card popup is open.
			if (SwapEnabled && !CardInfoPopupController.Instance.IsShowingPopup())
			{
				DetectTileSwap();
			}
		}
		
		private void OnGameJoined(double gameStartTime, MeldaRa.GameState gameState)
		{
			if (gameState == MeldaRa.GameState.Started)
			{
				SwapEnabled = true;
			}
		}
		
		private void OnGameStarted()
		{
			SwapEnabled = true;
		}
		
		private void OnSwapLockFailed()
		{
			Debug.Log("OnSwapLockFailed");
			AbortSwap();
		}
		
		private void OnTileSwapError(MeldaRa.GameResponse.Result result)
		{
			Debug.Log("OnTileSwapError: " + result);
			AbortSwap();
		}
		
		/// <summary>
		/// The server granted the lock; the swap itself is committed with DoSwap.
		/// </summary>
		private void OnSwapLockSuccess()
		{
			ClientContext.Default().ServerGameApi.DoSwap();
		}
		
		private void OnTileSwap()
		{
			AudioManager.Instance.PlayEffect(SoundEffect.BattleTileSwap);
			
			ResetTileState();
			SwapEnabled = true;
			
			if (onSwapFinished != null)
			{
				onSwapFinished();
			}
		}
		
		private void RequestSwap()
		{
			MeldaRa.ClientTileSwap clientTileSwap = new MeldaRa.ClientTileSwap(FromTile.Tile.Id, FromTile.Tile.coords, ToTile.Tile.Id, ToTile.Tile.coords);
			clientTileSwap.BoardId = FromTile.BoardId;
			ClientContext.Default().ServerGameApi.RequestSwap(clientTileSwap);
		}
		
		private void AbortSwap()
		{
			// ReturnTiles reads FromTile and ToTile, so it must run before ResetTileState clears
			// them.
			ReturnTiles();
			ResetTileState();
			AudioManager.Instance.PlayEffect(SoundEffect.BattleTileSwapInvalid);
			
			if (onSwapAborted != null)
			{
				onSwapAborted();
			}
		}
		
		public void ResetTileState()
		{
			TileMover.Reset();
			
			FromTile = null;
			ToTile = null;
		}
		
		private void MoveTiles()
		{
			// A blocked swap pulses the start tile and drops the selection without disabling
			// input, so the user can try again.
			if (IsSwappingBlocked())
			{
				FromTile.DoInvalidPulse();
				ResetTileState();
				return;
			}
			
			// Input stays off until the swap event, the return animation or the early exit in
			// ReturnTiles turns it back on.
			SwapEnabled = false;
			
			LastMatchedTilePosition = ToTile.transform.position;
			
			// Anchored positions are stored so ReturnTiles can check where the tiles ended up and
			// move them back.
			ToTileOriginalPosition = ToTile.GetComponent<RectTransform>().anchoredPosition;
			FromTileOriginalPosition = FromTile.GetComponent<RectTransform>().anchoredPosition;
			
			TileMover.AddTileToMove(FromTile, ToTileOriginalPosition, FromTile.Tile.coords, ClientDefaults.TileSwapSpeed, true);
			TileMover.AddTileToMove(ToTile, FromTileOriginalPosition, ToTile.Tile.coords, ClientDefaults.TileSwapSpeed, true);
			// RequestSwap is sent only after both tiles finish moving.
			TileMover.OnMovesEndedHandler += RequestSwap;
			TileMover.BeginMove();
		}
		
		private void ReturnTiles()
		{
			TileMover.Reset();
			
			// If either tile is not exactly on the other's starting position, no return animation
			// plays; input is just re-enabled.
			if (FromTileOriginalPosition != ToTile.GetComponent<RectTransform>().anchoredPosition || ToTileOriginalPosition != FromTile.GetComponent<RectTransform>().anchoredPosition)
			{
				SwapEnabled = true;
				return;
			}
			
			TileMover.AddTileToMove(FromTile, FromTileOriginalPosition, FromTile.Tile.coords, ClientDefaults.TileWrongSwapReturnSpeed, true);
			TileMover.AddTileToMove(ToTile, ToTileOriginalPosition, ToTile.Tile.coords, ClientDefaults.TileWrongSwapReturnSpeed, true);
			TileMover.OnMovesEndedHandler += OnTilesReturned;
			TileMover.BeginMove();
		}
		
		private void OnTilesReturned()
		{
			SwapEnabled = true;
		}
		
		private void DetectTileSwap()
		{
			if (!Application.isMobilePlatform)
			{
				if (Input.GetMouseButtonDown(0))
				{
					// Null when the press misses a tile, and the held-button branch then does
					// nothing.
					FromTile = GetTileControllerFromMouse();
					MouseClickPosition = Input.mousePosition;
				}
				else if (Input.GetMouseButton(0))
				{
					if (FromTile)
					{
						FromTile.Shake();
						CurrentBoardId = FromTile.BoardId;
						// The swap fires on the first frame past the threshold; after that
						// SwapEnabled is false or FromTile is cleared, but with no neighbour in
						// that direction it retries every frame while held.
						if (Vector2.Distance(Input.mousePosition, MouseClickPosition) > SwapThreshold)
						{
							UnityEngine.Vector2 moveDirection = new Vector2(Input.mousePosition.x - MouseClickPosition.x, Input.mousePosition.y - MouseClickPosition.y);
							MoveTileInDirection(FromTile, moveDirection);
						}
					}
				}
				
				return;
			}
			
			// Only the first touch is tracked; the target is whatever tile lies under the finger,
			// and IsTileSwapValid later rejects non-neighbours.
			if (Input.touches.Length > 0)
			{
				Touch touch = Input.touches[0];
				
				if (touch.phase == TouchPhase.Began)
				{
					FromTile = GetTileControllerFromTouch(touch);
				}
				else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
				{
					if (FromTile != null)
					{
						FromTile.Shake();
						if (touch.phase == TouchPhase.Moved)
						{
							CurrentBoardId = FromTile.BoardId;
							TileController toTile = GetTileControllerFromTouch(touch);
							// Compared by name since tiles are registered by name; moving within
							// the start tile does nothing.
							if (toTile != null && toTile.name != FromTile.name)
							{
								ToTile = toTile;
								MoveTiles();
							}
						}
					}
				}
			}
		}
		
		private void MoveTileInDirection(TileController tile, Vector2 direction)
		{
			ToTile = GetTileInDirection(direction.normalized);
			
			if (ToTile)
			{
				MoveTiles();
			}
		}
		
		private TileController GetTileInDirection(Vector2 moveDirection)
		{
			moveDirection = GetMoveDirectionFromDelta(moveDirection);
			// E.g. start (3,4) with a mostly leftward drag gives (2,4).
			MeldaRa.Point2D point = new MeldaRa.Point2D(FromTile.Tile.coords.x + (int)moveDirection.x, FromTile.Tile.coords.y + (int)moveDirection.y);
			
			// Targets outside a DefaultBoardSize square return null, so no swap is attempted.
			if (point.x >= 0 && point.x < MeldaRa.Defaults.DefaultBoardSize &&
				point.y >= 0 && point.y < MeldaRa.Defaults.DefaultBoardSize)
			{
				BoardDisplay boardDisplay = BoardDisplayController.Instance.GetBoardDisplayById(CurrentBoardId);
				return boardDisplay.GetTileAtLocation(point);
			}
			
			return null;
		}
		
		private Vector2 GetMoveDirectionFromDelta(Vector2 moveDirection)
		{
			// The dominant axis wins and ties go vertical, e.g. (5,-12) becomes (0,-1) and (4,4)
			// becomes (0,1).
			if (Mathf.Abs(moveDirection.x) > Mathf.Abs(moveDirection.y))
			{
				moveDirection.x = moveDirection.x > 0 ? (1) : -1;
				moveDirection.y = 0;
			}
			else
			{
				moveDirection.y = moveDirection.y > 0 ? (1) : -1;
				moveDirection.x = 0;
			}
			
			return moveDirection;
		}
		
		private bool IsSwappingBlocked()
		{
			MeldaRa.ClientModels.ClientPlayer player = ClientContext.Default().ClientGame.GetMainPlayer();
			if (player.PlayerTurnState != MeldaRa.PlayerTurnState.SwapWindow)
			{
				Debug.Log("SwapBlocked: Not in swap window");
				return true;
			}
			
			// The local game timer must lie within the player's turn window, inclusive at both
			// ends.
			if (ClientContext.Default().GameTimer.Seconds() < player.TurnStateStart || ClientContext.Default().GameTimer.Seconds() > player.TurnStateEnd)
			{
				string msg = string.Format("SwapBlocked: Timer Start:{0} End:{1} Current:{2}",
					player.TurnStateStart,
					player.TurnStateEnd,
					ClientContext.Default().GameTimer.Seconds());
				Debug.Log(msg);
				return true;
			}
			
			if (!GridCameraController.Instance.IsInSwappableState)
			{
				Debug.Log("SwapBlocked: Zoom");
				return true;
			}
			
			// A non-empty activity queue on the current board blocks the swap.
			BoardActivityQueue queue = BoardDisplayController.GetBoardDisplayById(CurrentBoardId).TheBoardActivityQueue;
			if (queue.Count > 0)
			{
				Debug.Log("SwapBlocked: Queue not empty");
				return true;
			}
			
			if (!IsTileSwapValid())
			{
				Debug.Log("SwapBlocked: Invalid swap");
				Debug.Log("FromTile.Tile.coords: " + FromTile.Tile.coords + "   ToTile.Tile.coords: " + ToTile.Tile.coords);
				return true;
			}
			
			return false;
		}
		
		private bool IsTileSwapValid()
		{
			// Manhattan distance of exactly 1 allows orthogonal neighbours only, e.g. (2,3) to
			// (2,4) passes while (2,3) to (3,4) gives 2 and fails.
			return (Mathf.Abs(FromTile.Tile.coords.x - ToTile.Tile.coords.x) + Mathf.Abs(FromTile.Tile.coords.y - ToTile.Tile.coords.y)) == 1;
		}
		
		private TileController GetTileControllerFromTouch(Touch touch)
		{
			PointerEventData pointerData = new PointerEventData(EventSystem.current);
				
			pointerData.position = touch.position;
			
			List<RaycastResult> results = new List<RaycastResult>();
			EventSystem.current.RaycastAll(pointerData, results);
			
			foreach (RaycastResult result in results)
			{
				// Hits are matched by the parent object's name against the tile registry; the
				// first hit in raycast order whose parent names a tile wins.
				string tileName = result.gameObject.transform.parent.name;
				if (TileController.TileControllersByName.ContainsKey(tileName))
				{
					return TileController.TileControllersByName[tileName];
				}
			}
			
			return null;
		}
		
		private TileController GetTileControllerFromMouse()
		{
			List<RaycastResult> results = ClientUtils.UiRaycast();
			
			foreach (RaycastResult result in results)
			{
				string tileName = result.gameObject.transform.parent.name;
				if (TileController.TileControllersByName.ContainsKey(tileName))
				{
					return TileController.TileControllersByName[tileName];
				}
			}
			
			return null;
		}
	}
}
