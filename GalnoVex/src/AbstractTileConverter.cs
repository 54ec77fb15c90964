/*
 * Collects tile controllers to be changed to one destination color and tile type. Subclasses
 * implement BeginConversion, and Reset empties the list and clears IsConverting so the converter
 * can be reused.
 */
using MeldaRa;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public abstract class AbstractTileConverter : MonoBehaviour, ITileConverter
    {
        #region Properties and Fields

        public BmType DestinationColor { get; set; }
        public TileType DestinationTileType { get; set; }
        public string CardTileId { get; set; }
        public bool IsConverting { get; protected set; }

        /// <summary>
        /// Filled by AddTileToConvert and read by subclasses in BeginConversion; the same
        /// controller can be added twice.
        /// </summary>
        protected List<TileController> TileControllers = new List<TileController>();

        #endregion

        #region Methods

        public void AddTileToConvert(TileController tileController)
        {
            TileControllers.Add(tileController);
        }

        public void Reset()
        {
            TileControllers.Clear();
            IsConverting = false;
        }

        public abstract void BeginConversion(System.Action callback);

        /// <summary>
        /// Drops tiles that already have both the destination color and the destination tile type;
        /// a tile matching only one of them stays. The matches are gathered first so the list is
        /// not changed while FindAll walks it.
        /// </summary>
        protected void RemoveNonConvertingTiles()
        {
            List<TileController> controllersToRemove = TileControllers.FindAll(
                tc => tc.Tile.bmType.Equals(DestinationColor) && tc.Tile.tileType.Equals(DestinationTileType));
            for (int i = 0; i  < controllersToRemove.Count; i += 1)
            {
                TileControllers.Remove(controllersToRemove[i]);
            }
        }

        #endregion
    }
}
