/*
 * Converts every queued tile at once by overwriting its color and tile type and refreshing its
 * display, then calls the callback synchronously.
 */
using System;

namespace GalnoVex
{
    public class BasicTileConverter : AbstractTileConverter
    {
        #region Methods

        public override void BeginConversion(Action callback)
        {
            foreach (var item in TileControllers)
            {
                item.Tile.bmType = DestinationColor;
                item.Tile.tileType = DestinationTileType;
                item.UpdateDisplay(false);
            }

            callback();
        }

        #endregion
    }
}
