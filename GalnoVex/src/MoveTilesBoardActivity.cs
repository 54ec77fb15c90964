/*
 * Turns a list of tile updates into from/to coordinate pairs and hands them to a board display to
 * animate or snap. The constructor builds one MoveTileData per update. BeginActivity checks
 * whether its board is the active one, registers a wait on that board's activity queue only in
 * that case, then passes the moves to the display's MoveTiles. MoveTileData derives a cardinal
 * direction from its two coordinates.
 */
using MeldaRa;
using System.Collections.Generic;

namespace GalnoVex
{
    public class MoveTileData
    {
        /// <summary>
        /// Only the From and To coordinates are read from the update.
        /// </summary>
        public MoveTileData(TileUpdate tileUpdate)
        {
            FromCoordinate = tileUpdate.From;
            ToCoordinate = tileUpdate.To;
        }

        /// <summary>
        /// Lets a move be built from raw coordinates without a TileUpdate.
        /// </summary>
        public MoveTileData(Point2D fromCoords, Point2D toCoords)
        {
            FromCoordinate = fromCoords;
            ToCoordinate = toCoords;
        }

        public Point2D FromCoordinate { get; private set; }

        public Point2D ToCoordinate { get; private set; }

        /// <summary>
        /// Direction is worked out from From minus To. Example: from (3,5) to (3,4) gives deltaY 1,
        /// which is Down. Diagonal or zero moves give Unknown.
        /// </summary>
        public MoveDirection Direction
        {
            get
            {
                var deltaX = FromCoordinate.x - ToCoordinate.x;
                var deltaY = FromCoordinate.y - ToCoordinate.y;

                if (deltaX == 0)
                {
                    if (deltaY > 0)
                    {
                        return MoveDirection.Down;
                    }
                    else if (deltaY < 0)
                    {
                        return MoveDirection.Up;
                    }
                }
                else if (deltaY == 0)
                {
                    if (deltaX > 0)
                    {
                        return MoveDirection.Right;
                    }
                    else if (deltaX < 0)
                    {
                        return MoveDirection.Left;
                    }
                }

                return MoveDirection.Unknown;
            }
        }
    }

    public class MoveTilesBoardActivity : AbstractBoardActivity
    {
        #region Constructors and Fields

        protected List<MoveTileData> Moves;

        protected BoardDisplay TheBoardDisplay;
        public float MoveTime = 1f;

        public MoveTilesBoardActivity(List<TileUpdate> tileUpdates, BoardDisplay theBoard)
        {
            Moves = new List<MoveTileData>();
            TheBoardDisplay = theBoard;

            // Moves keep the order of the updates; an empty update list gives an empty move list.
            foreach (var item in tileUpdates)
            {
                Moves.Add(new MoveTileData(item));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Moves animate on the visible board and snap immediately on other boards.
        /// </summary>
        public override void BeginActivity()
        {
            // The third argument to MoveTiles is the negation of this flag, so it is true only for
            // boards that are not active.
            var isActiveBoard = GameController.Instance.GetCurrentActiveBoardId() == TheBoardDisplay.BoardId;
            if (isActiveBoard)
                GameController.Instance.WaitForBoardActivityQueue(TheBoardDisplay.TheBoardActivityQueue);
            // OnActivityEnded goes in as the completion callback, so the activity ends when the
            // board display calls it back.
            TheBoardDisplay.MoveTiles(Moves, OnActivityEnded, !isActiveBoard);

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
