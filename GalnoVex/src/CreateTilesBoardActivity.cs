/*
 * Board activity that turns tile updates into new client tiles when it is constructed. When
 * started, it asks the board display to create those tiles and ends when the display calls back.
 */
using MeldaRa;
using MeldaRa.ClientModels;
using System.Collections.Generic;
using BmType = MeldaRa.BmType;
using TileType = MeldaRa.TileType;

namespace GalnoVex
{
    public class CreateTilesBoardActivity : AbstractBoardActivity
    {
        #region Constructors and Fields

        private List<ClientTile> Tiles;
        private BoardDisplay TheBoardDisplay;

        public CreateTilesBoardActivity(List<TileUpdate> tileUpdates, BoardDisplay theBoard)
        {
            TheBoardDisplay = theBoard;
            Tiles = new List<ClientTile>();
            // Each update becomes a tile at its To coordinate, carrying the update's tile id,
            // color and tile type.
            for (int i = 0; i < tileUpdates.Count; i++)
            {
                Tiles.Add(TileFromUpdate(tileUpdates[i]));
            }
        }

        #endregion

        #region Methods

        public override void BeginActivity()
        {
            // When this board is the active one, the game controller waits on the board's activity
            // queue. The display receives the inverted flag, so it is true only when the board is
            // not active.
            var current = GameController.Instance.GetCurrentActiveBoardId() == TheBoardDisplay.BoardId;
            if (current)
                GameController.Instance.WaitForBoardActivityQueue(TheBoardDisplay.TheBoardActivityQueue);
            TheBoardDisplay.CreateTilesFromCreateActivity(Tiles, OnActivityEnded, !current);
        }

        protected override void OnActivityEnded()
        {
            base.OnActivityEnded();
        }

        protected ClientTile TileFromUpdate(TileUpdate tileUpdate)
        {
            return new ClientTile() { Id = tileUpdate.TileId, coords = tileUpdate.To, bmType = tileUpdate.BmType, tileType = tileUpdate.TileType };
        }

        #endregion

    }
}
