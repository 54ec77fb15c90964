/*
 * A board activity that passes the target coordinates of its tile updates to
 * BoardDisplay.UpdateTilesBlinded, with OnActivityEnded as the completion callback.
 */
using System.Collections.Generic;
using MeldaRa;

namespace GalnoVex
{
    public class UpdateBlindedActivity : AbstractBoardActivity
    {
        private BoardDisplay BoardDisplay;
        private bool Blinded; 
        private List<Point2D> CoordinatesToUpdate;
        private byte TypeValue;

        public UpdateBlindedActivity(List<TileUpdate> tileUpdates, BoardDisplay boardDisplay)
        {
            CoordinatesToUpdate = new List<Point2D>();
            for (int i = 0; i < tileUpdates.Count; i++)
            {
                CoordinatesToUpdate.Add(tileUpdates[i].To);
            }
            // The flag comes from the first update only, so the whole batch shares it. An empty
            // list throws here.
            Blinded = tileUpdates[0].Blinded;
            BoardDisplay = boardDisplay;
        }

        public override void BeginActivity()
        {
            // Updates on a board that is not the active one are applied with immediately set to
            // true.
            bool silent = GameController.Instance.GetCurrentActiveBoardId() != BoardDisplay.BoardId;
            BoardDisplay.UpdateTilesBlinded(CoordinatesToUpdate, Blinded, OnActivityEnded, silent);
        }

        protected override void OnActivityEnded()
        {
            base.OnActivityEnded();
        }
    }
}
