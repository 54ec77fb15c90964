/*
 * Board activity that hands a list of tile updates to the board display to change tile types, and
 * ends when the display calls back.
 */
using MeldaRa;
using System.Collections.Generic;

namespace GalnoVex
{
    public class ChangeTileTypeActivity : AbstractBoardActivity
    {
        #region Constructors and Fields

        private BoardDisplay BoardDisplay;
        private List<TileUpdate> TileUpdates = new List<TileUpdate>();

        public ChangeTileTypeActivity(List<TileUpdate> tileUpdates, BoardDisplay boardDisplay)
        {
            TileUpdates = tileUpdates;
            this.BoardDisplay = boardDisplay;
        }

        #endregion

        #region Methods

        public override void BeginActivity()
        {
            // When this board is the active one, the game controller is told to wait on the
            // board's activity queue; the display gets the inverted flag, so it is true only for a
            // board that is not active.
            var current = GameController.Instance.GetCurrentActiveBoardId() == BoardDisplay.BoardId;
            if (current)
                GameController.Instance.WaitForBoardActivityQueue(BoardDisplay.TheBoardActivityQueue);
            BoardDisplay.UpdateTilesTileTypes(TileUpdates, OnActivityEnded, !current);

        }


        protected override void OnActivityEnded()
        {
            base.OnActivityEnded();
        }

        #endregion

    }
}
