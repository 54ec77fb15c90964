/*
 * Holds a player's battle identity and a score that is converted from accumulated raw points.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
    public class BattlePlayerStats
    {
        public int GameEntityId;
        public string Nickname;
        public Sprite AvatarSprite;
        public float Points;

        private float RunningPoints;

        public void AddPoints(float points)
        {
            RunningPoints += points;
            // Points counts whole base-rate units; for example, with a rate of 10 a running total
            // of 25 gives 2.
            Points = Mathf.FloorToInt(RunningPoints / ClientDefaults.BattlePointsBasePointRate);
        }
    }
}
