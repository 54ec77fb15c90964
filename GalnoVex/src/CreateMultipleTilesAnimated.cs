/*
 * Spawns tile controllers from a prefab under a parent transform. Each tile is scaled to the board
 * display's tile size and placed at the board position of its coordinates. It is then initialized
 * either from a full client board or from a list of newly created tiles. Setting TilePrefab
 * recomputes the scale, so the board display must be assigned first, which the constructor does.
 * Both creation methods run the callback synchronously after all tiles are spawned and then return
 * the new controllers.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public class CreateMultipleTilesAnimated
    {
        #region Constructors and Fields

        private BoardDisplay boardDisplay;
        private TileController tilePrefab;
        /// <summary>
        /// Per-axis ratio of board tile size to prefab rect size, recomputed whenever TilePrefab is
        /// set. It is left unchanged, zero at first, if the display or the prefab was null at that
        /// moment.
        /// </summary>
        private Vector2 tilePrefabScale;

        #endregion

        #region Constructor

        public CreateMultipleTilesAnimated(BoardDisplay display, Transform tileParentObject, TileController tilePrefab)
        {
            // Must be assigned before TilePrefab, because the prefab setter reads boardDisplay to
            // compute the scale.
            boardDisplay = display;
            TileParentObject = tileParentObject;
            TilePrefab = tilePrefab;
        }

        #endregion

        #region Properties and Fields

        public Transform TileParentObject { get; set; }
        public TileController TilePrefab
        {
            get
            {
                return tilePrefab;
            }
            set
            {
                tilePrefab = value;
                CalculateTileScale();
            }
        }

        #endregion

        #region Methods

        public List<TileController> CreateTilesFromClientBoard(ClientBoard board, BoardDisplayController.OnBoardCreatedEvent callback, bool immediately)
        {
            List<TileController> tileControllers = new List<TileController>();
            foreach (var tile in board.Tiles)
            {
                TileController tileController = SpawnTile(tile,immediately);
                tileController.UpdateTileFromBoardCreate(tile, immediately);
                tileControllers.Add(tileController);
            }

            // The callback runs before the list is returned, so it cannot reach the new
            // controllers through the return value.
            callback();

            return tileControllers;
        }

        public List<TileController> CreateTilesFromCreateActivity(List<ClientTile> tiles, BoardDisplayController.OnBoardCreatedEvent callback, bool immediately)
        {
            List<TileController> tileControllers = new List<TileController>();

            foreach (var tile in tiles)
            {
                TileController tileController = SpawnTile(tile, immediately);
                tileController.UpdateTileFromCreateActivity(tile,immediately);
                tileControllers.Add(tileController);
            }

            callback();

            return tileControllers;
        }

        #endregion

        #region Helper Functions

        private TileController SpawnTile(ClientTile tile, bool immediately)
        {
            var tileController = TilePrefab.Spawn();

            var tileRectTransform = tileController.GetComponent<RectTransform>();
            tileRectTransform.SetParent(TileParentObject);
            // Example: a board tile size of 100 by 80 over a prefab rect of 200 by 200 gives a
            // scale of (0.5, 0.4).
            tileRectTransform.localScale = tilePrefabScale;
            tileRectTransform.anchoredPosition = CalculateTilePosition(tile);
            // The BoardDisplay is looked up on the parent transform rather than taken from the
            // boardDisplay field.
            tileController.Initialize(TileParentObject.GetComponent<BoardDisplay>());
            tileRectTransform.transform.localScale = new Vector3(tileRectTransform.transform.localScale.x, tileRectTransform.transform.localScale.y, 0);
            return tileController;
        }

        private Vector2 CalculateTilePosition(ClientTile tile)
        {
            return boardDisplay.PositionForCoordinate(tile.coords);
        }

        private void CalculateTileScale()
        {
            if (boardDisplay != null && TilePrefab != null)
            {
                var rectTransform = TilePrefab.GetComponent<RectTransform>();
                var tileWidth = boardDisplay.TileSize.x;
                var tileHeight = boardDisplay.TileSize.y;
                tilePrefabScale = new Vector2(tileWidth / rectTransform.rect.width, tileHeight / rectTransform.rect.height);
            }
        }

        #endregion
    }
}
