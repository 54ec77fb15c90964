/*
 * Tracks how many tiles have counted toward mana this turn and shows progress toward the next card
 * on a bar. AddMana counts tile updates whose BmType is not None and adds them to
 * TotalManaThisTurn. That setter caps the total at 15 and derives ManaForNextItem, whose setter
 * redraws the bar as TilesPerCardPlayed minus the tiles still missing.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
    public class ManaDisplay : MonoBehaviour
    {
        [SerializeField]
        private ProgressBar ManaBar;

        private int totalManaThisTurn;

        private const int MaxManaPerTurn = 15;

        private int manaForNextItem;

        private int TotalManaThisTurn
        {
            get
            {
                return totalManaThisTurn;
            }
            set
            {
                int previousManaThisTurn = totalManaThisTurn;
                totalManaThisTurn = value;
                // The total is clamped before the difference is taken, so tiles past the cap of 15
                // don't advance the bar.
                if (totalManaThisTurn > MaxManaPerTurn)
                {
                    totalManaThisTurn = MaxManaPerTurn;
                }
                // This gives the tiles still missing for the next card, a value from 1 to
                // TilesPerCardPlayed. For example, with 5 tiles per card, 7 newly added tiles and a
                // previous value of 5, the result is 5 - (7+5-5)%5 = 3.
                ManaForNextItem = Defaults.TilesPerCardPlayed - ((totalManaThisTurn - previousManaThisTurn) + Defaults.TilesPerCardPlayed - ManaForNextItem) % Defaults.TilesPerCardPlayed;
            }
        }

        private int ManaForNextItem
        {
            get
            {
                return manaForNextItem;
            }
            set
            {
                manaForNextItem = value;
                UpdateDisplay();
            }
        }

        private void Start()
        {
            // At start both values are zero, so the formula yields T - T % T = T and the bar shows
            // 0.
            TotalManaThisTurn = 0;
            ManaBar.MaxValue = Defaults.TilesPerCardPlayed;
            UpdateDisplay();
        }

        public void AddMana(List<TileUpdate> updateList, bool newTurn)
        {
            int tileCountForMana = updateList.Where(a => a.BmType != BmType.None).Count();

            if (tileCountForMana < 1)
            {
                return;
            }
            else
            {
                if (newTurn)
                {
                    // Zeroing the field first makes the setter see a previous total of 0;
                    // ManaForNextItem is not reset, so progress toward the next card carries
                    // across turns.
                    totalManaThisTurn = 0;
                    TotalManaThisTurn = tileCountForMana;
                }
                else
                {
                    TotalManaThisTurn += tileCountForMana;
                }
            }


        }

        private void UpdateDisplay()
        {
            ManaBar.CurrentValue = Defaults.TilesPerCardPlayed - ManaForNextItem;
        }
    }
}
