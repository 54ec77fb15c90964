/*
 * Animates tiles converting to DestinationColor and DestinationTileType by turning each one about
 * its Y axis on every fixed step. At the halfway point, while the tiles are edge-on, it swaps
 * their data and display. When FlipDuration has passed, it resets their rotations and calls the
 * stored callback.
 */
using System;
using UnityEngine;
namespace GalnoVex
{
    public class FlipTileConverter : AbstractTileConverter
    {
        private Action TheCallback;
        public float FlipDuration = 1;
        private float ElapsedTime;
        private bool DidVisualSwap;

        public override void BeginConversion(Action callback)
        {
            // When no tiles remain after filtering, the callback runs immediately and no animation
            // starts.
            RemoveNonConvertingTiles();
            if(TileControllers.Count > 0)
            {
                TheCallback = callback;
                IsConverting = true;
                ElapsedTime = 0;
                DidVisualSwap = false;
            }
            else
            {
                callback();
            }
        }

        private void FixedUpdate()
        {
            if (IsConverting)
            {
                ElapsedTime += Time.fixedDeltaTime;
                if (ElapsedTime >= FlipDuration)
                {
                    // The rest of this step still runs. Vector3.Lerp clamps t to 1, so the final
                    // rotation is 0 degrees, matching the reset.
                    FinalizeFlip();
                }
                var t = ElapsedTime / FlipDuration;
                var upsidedown = new Vector3(0, 180, 0);
                var EndRotY = 180f;
                var StartingVector = Vector3.zero;

                // In the first half the angle goes from 0 toward 180 and in the second from 180
                // toward 0. So t=0.25 and t=0.75 both give 45 degrees, and t=0.5 gives 90 degrees,
                // edge-on.
                if (t > 0.5f)
                {
                    if(!DidVisualSwap)
                    {
                        DoVisualSwap();
                    }
                    EndRotY = 0f;
                    StartingVector = upsidedown;
                }

                foreach (var tileControl in TileControllers)
                {
                    var rt = tileControl.transform;
                    var endAngles = new Vector3(0, EndRotY, 0);
                    var v = Vector3.Lerp(StartingVector, endAngles, t);
                    var q = Quaternion.identity;
                    q.eulerAngles = (v);
                    rt.rotation = q;
                }
            }
        }

        private void FinalizeFlip()
        {
            foreach(var tileControl in TileControllers)
            {
                tileControl.transform.rotation = Quaternion.identity;
            }
            IsConverting = false;
            TheCallback();
        }

        /// <summary>
        /// Runs once per flip, guarded by DidVisualSwap. It writes the destination values into each
        /// tile and redraws it.
        /// </summary>
        private void DoVisualSwap()
        {
            foreach (var tileControl in TileControllers)
            {
                tileControl.Tile.bmType = DestinationColor;
                tileControl.Tile.tileType = DestinationTileType;
                tileControl.UpdateDisplay(false);
            }
            DidVisualSwap = true;
        }
    }
}
