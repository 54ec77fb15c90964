/*
 * Counts successive tile updates of each type within a turn and reports chains. Awake starts
 * MATCHES and RANDOM at -1, and each TilesUpdated call for one of these types raises its count by
 * one. From the second call on it fires OnTileChain and returns the count; the first call, and any
 * untracked type, returns null. Three match updates in a turn give null, 1, 2. GameController
 * calls ResetChainCounts at turn end to set every count back to -1.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using System;
using UnityEngine;

namespace GalnoVex {
    public class TileChainContainer {
        public TileUpdate.Type type;
        public int chainCount;

        public TileChainContainer(TileUpdate.Type type, int chainCount) {
            this.type = type;
            this.chainCount = chainCount;
        }
    }

    public class TileChainController : MonoBehaviour {
        public delegate void OnTileChainEvent(List<TileUpdate> tileUpdates, TileUpdate.Type type, int gameEntityId, int chainCount);

        public OnTileChainEvent OnTileChain;

        private Dictionary<TileUpdate.Type, int> updateTypeChainCount = new Dictionary<TileUpdate.Type, int>();

        public void ResetChainCounts() {
            // The keys are copied with ToList before the loop writes to the dictionary.
            foreach (TileUpdate.Type type in updateTypeChainCount.Keys.ToList()) {
                updateTypeChainCount[type] = -1;
            }
        }

        /// <summary>
        /// Updates the chain on the right tile type and checks if the next chain count should be played.
        /// </summary>
        /// <param name="tileUpdates">The updates we need to draw to the board</param>
        public TileChainContainer TilesUpdated(TileUpdates tileUpdates) {
            if (updateTypeChainCount.ContainsKey(tileUpdates.Type)) {
                updateTypeChainCount[tileUpdates.Type]++;

                // After a reset the first update raises the count from -1 to 0, which is not a
                // chain.
                if (updateTypeChainCount[tileUpdates.Type] > 0) {
                    if (OnTileChain != null) {
                        OnTileChain(tileUpdates.Updates, tileUpdates.Type, tileUpdates.GameEntityId, updateTypeChainCount[tileUpdates.Type]);
                    }
                    return new TileChainContainer(tileUpdates.Type, updateTypeChainCount[tileUpdates.Type]);
                }
            }
            return null;
        }

        void Awake() {
            updateTypeChainCount.Add(TileUpdate.Type.MATCHES, -1);
            updateTypeChainCount.Add(TileUpdate.Type.RANDOM, -1);
        }
    }
}
