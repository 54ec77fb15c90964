/*
 * Applies special card tile updates to one board display as a board activity. The constructor
 * stores the updates and the display. BeginActivity registers a wait on the activity queue only
 * for the active board, then hands the updates to UpdateCardTiles with OnActivityEnded as the
 * completion callback.
 */
using MeldaRa;
using System.Collections.Generic;

namespace GalnoVex
{
    public class SetAsSpecialTileActivity : AbstractBoardActivity
    {
        #region Constructors and Fields

        private BoardDisplay BoardDisplay;
        private List<TileUpdate> TileUpdates;

        public SetAsSpecialTileActivity(List<TileUpdate> tileUpdates, BoardDisplay boardDisplay)
        {
            this.BoardDisplay = boardDisplay;
            TileUpdates = tileUpdates;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Card tiles animate only on the visible board; elsewhere the update is applied
        /// immediately and completes at once.
        /// </summary>
        public override void BeginActivity()
        {
            var isActiveBoard = GameController.Instance.GetCurrentActiveBoardId() == BoardDisplay.BoardId;
            if (isActiveBoard)
                GameController.Instance.WaitForBoardActivityQueue(BoardDisplay.TheBoardActivityQueue);
            // The third argument is true for boards that are not active.
            BoardDisplay.UpdateCardTiles(TileUpdates, OnActivityEnded, !isActiveBoard);
        }

        /// <summary>
        /// Only forwards to the base implementation.
        /// </summary>
        protected override void OnActivityEnded()
        {
            base.OnActivityEnded();
        }

        #endregion
    }
}
