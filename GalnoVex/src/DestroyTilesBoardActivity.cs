/*
 * Board activity that asks the board display to destroy the tiles named in a list of updates. It
 * passes along the destroying entity id and the chain data, and ends when the display calls back.
 */
using MeldaRa;
using System.Collections.Generic;

namespace GalnoVex
{
    public class DestroyTilesBoardActivity : AbstractBoardActivity
    {
        #region Constructors and Fields

        private int GameEntityId;
        private List<TileUpdate> TileUpdates;
        private BoardDisplay TheBoardDisplay;
        private TileChainContainer ChainContainer;

        public DestroyTilesBoardActivity(int gameEntityId,  List<TileUpdate> tileUpdates, BoardDisplay theBoard, TileChainContainer chainContainer)
        {
            GameEntityId = gameEntityId;
            TileUpdates = tileUpdates;
            TheBoardDisplay = theBoard;
            ChainContainer = chainContainer;
        }

        #endregion

        #region Methods

        public override void BeginActivity()
        {
            // When this board is the active one, the game controller waits on the board's activity
            // queue. The display receives the inverted flag, which is true only for a board that
            // is not active.
            var current = GameController.Instance.GetCurrentActiveBoardId() == TheBoardDisplay.BoardId;
            if (current)
                GameController.Instance.WaitForBoardActivityQueue(TheBoardDisplay.TheBoardActivityQueue);
            TheBoardDisplay.DestroyTiles(TileUpdates, OnActivityEnded, GameEntityId, ChainContainer, !current);
        }


        protected override void OnActivityEnded()
        {
            base.OnActivityEnded();
        }

        #endregion
    }
}
