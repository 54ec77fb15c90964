/*
 * Carries the tiles used to build a board. The ClientBoard constructor also records the board id
 * and a square DefaultBoardSize layout. The tile-list constructor sets only Tiles, leaving
 * NumRows, NumColumns and BoardId at 0.
 */
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    /// <summary>
    /// Board data provided by server to construct a gameboard
    /// </summary>
    public class NewBoardData
    {
        public NewBoardData(List<ClientTile> customBoard)
        {
            Tiles = customBoard;
        }

        public NewBoardData(ClientBoard board)
        {
                Initialize(Defaults.DefaultBoardSize, Defaults.DefaultBoardSize, board.Id, board.Tiles);
        }

        public int NumRows { get; private set; }

        public int NumColumns { get; private set; }

        public List<ClientTile> Tiles { get; private set; }

        public int BoardId { get; private set; }

        private void Initialize(int rows, int cols, int boardId, List<ClientTile> tiles)
        {
            NumRows = rows;
            NumColumns = cols;
            Tiles = tiles;
            BoardId = boardId;
        }
    }
}
