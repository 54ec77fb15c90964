/*
 * Moves a batch of tiles with animation and reports once when every move has finished. Moves are
 * queued with AddTileToMove, and BeginMove attaches an ObjectMover to each tile, which calls back
 * when done. Once all movers are complete, each tile's coordinates are set to their post-move
 * value, the list is reset, and OnMovesEndedHandler is called once and then cleared. MoveData
 * holds a single queued move.
 */
using MeldaRa;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public class MoveData
    {

        public MoveData(TileController tileController, Vector2 destination, Point2D coordsAfterMove, float duration, bool userSwap)
        {
            TheTileController = tileController;
            Destination = destination;
            CoordinatesAfterMove = coordsAfterMove;
            Duration = duration;
            UserSwap = userSwap;
        }

        public TileController TheTileController
        {
            get;
            private set; 
        }

        public Vector2 Destination
        {
            get;
            private set;
        }

        public float Duration
        {
            get;
            private set;
        }

        public Point2D CoordinatesAfterMove { get; private set; }

        public ObjectMover TheMover;

        public bool UserSwap;

        /// <summary>
        /// Coordinates are applied only when the whole batch ends, so a tile keeps its old
        /// coordinates while its animation runs.
        /// </summary>
        public void AssignCoordinatesToTile()
        {
            TheTileController.Tile.coords = CoordinatesAfterMove;
        }
    }

    public class MoveMultipleTilesAnimated : MonoBehaviour
    {
        #region OnMovesEnded Delegate

        public delegate void OnMovesEnded();
        /// <summary>
        /// Cleared after it fires, so a caller has to assign it again before each batch.
        /// </summary>
        public OnMovesEnded OnMovesEndedHandler;

        #endregion

        #region Fields

        private List<MoveData> TilesToMove = new List<MoveData>();

        #endregion

        #region Methods

        /// <summary>
        /// An entry with no mover, for example one whose tile controller was missing, counts as
        /// complete.
        /// </summary>
        public bool IsAllComplete()
        {
            foreach (var item in TilesToMove)
            {
                if (item.TheMover != null && item.TheMover.IsComplete == false)
                {
                    return false;
                }
            }
            return true;
        }

        public void Reset()
        {
            TilesToMove = new List<MoveData>();
        }

        public void AddTileToMove(TileController tileController, Vector2 destination, Point2D coordsAfterMove, float duration = -1f, bool userSwap = false)
        {
            // A negative duration, such as the default of -1, selects the client default move
            // duration.
            duration = duration < 0 ? ClientDefaults.TileMoveDuration : duration;
            TilesToMove.Add(new MoveData(tileController,destination, coordsAfterMove, duration, userSwap));
        }

        public void BeginMove()
        {
            // An empty batch completes at once, so the handler runs synchronously inside
            // BeginMove.
            if (TilesToMove.Count == 0)
            {
                OnObjectMoved();
            }
            else
            {
                foreach (var item in TilesToMove)
                {

                    if (item.TheTileController == null)
                    {
                        // A missing controller is logged, and the rest of the batch still moves.
                        Debug.LogError("Missing tile controller for destination: " + item.CoordinatesAfterMove);
                    }
                    else
                    {
                        var mover = item.TheTileController.gameObject.GetOrCreateComponent<ObjectMover>();
                        mover.Move(item.Destination, item.Duration, item.UserSwap,OnObjectMoved);
                        item.TheMover = mover;
                    }
                }
            }
        }

        private void OnObjectMoved()
        {
            if (IsAllComplete())
            {
                PerformAdditionalCompletionTasks();
                if (OnMovesEndedHandler != null)
                {
                    OnMovesEndedHandler();
                }
                OnMovesEndedHandler = null;
            }
        }

        private void PerformAdditionalCompletionTasks()
        {
            // Coordinates are written before Reset replaces the list, because the list holds the
            // target coordinates.
            UpdateTileCoordinates();
            Reset();
        }

        private void UpdateTileCoordinates()
        {
            foreach (var item in TilesToMove)
            {
                item.AssignCoordinatesToTile();
            }
        }

        #endregion
    }
}
