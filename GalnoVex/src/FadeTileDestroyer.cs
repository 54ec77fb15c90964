/*
 * Removes a tile after a delay. DestroyTile starts a coroutine that waits DestroyTime seconds; it
 * then marks the component complete, calls the stored callback and recycles the game object.
 */
using System;
using System.Collections;
using UnityEngine;

namespace GalnoVex
{
    public class FadeTileDestroyer : MonoBehaviour
    {
        #region Properties

        public float DestroyTime { get; set; }

        public bool IsComplete { get; private set; }

        #endregion

        #region Fields

        private Action OnDestructionComplete;
        public GameObject PrefabTileShatterEffect;
        #endregion

        #region Methods

        public void DestroyTile(TileController tile, Action callback)
        {
            this.OnDestructionComplete = callback;
            // The callback never runs inside this call, even for a DestroyTime of zero, because
            // the coroutine yields before finishing.
            StartCoroutine(DestroyTileCo(tile, callback));
        }

        private IEnumerator DestroyTileCo(TileController tile, Action callback)
        {
            yield return new WaitForSeconds(this.DestroyTime);
            FinalizeDestruction();
        }

        private void FinalizeDestruction()
        {
            IsComplete = true;
            OnDestructionComplete();
            this.gameObject.Recycle();
        }

        #endregion
    }
}
