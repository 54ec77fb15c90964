/*
 * Data holder for a card tile update: the action, affected coordinates, countdown turn, ability
 * and owner ids, and the target color and tile type.
 */
using System.Collections.Generic;
using MeldaRa;
namespace GalnoVex
{
    public class UpdateCardTileData
    {
        public List<Point2D> Coords;
        public double CountdownTurn;
        public string AbilityId;
        public int OwnerId;
        public BmType BmType;
        public bool ShouldUpdateBmType;
        public TileUpdate.Action Action;
        public TileType TileType;

        /// <summary>
        /// ShouldUpdateBmType defaults to true when omitted.
        /// </summary>
        public UpdateCardTileData(TileUpdate.Action action, List<Point2D> coords, double countdownTurn,
            string abilityId, int ownerId, BmType bmType, TileType tileType, bool shouldUpdateBmType=true)
        {
            Action = action;
            Coords=coords;
            CountdownTurn=countdownTurn;
            AbilityId=abilityId;
            OwnerId=ownerId;
            BmType = bmType;
            TileType = tileType;
            ShouldUpdateBmType = shouldUpdateBmType;
        }
        public UpdateCardTileData(TileUpdate tileUpdate)
        {

        }

    }
}
