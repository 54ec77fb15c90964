/*
 * Turns levels into health and health back into levels, using the inherited forward and reverse
 * lookups over the polynomial curves passed in.
 */
using System.Collections.Generic;
using NodaTime;
using UnityEngine;

namespace MeldaRa {
    public class HealthProgression : StatProgression {
        public HealthProgression( List<PolyStatCurve> curves ) {
            // Curves are added one by one in list order.
            curves.ForEach( r => Add( r ) );
        }

        public double HealthForLevel( double level ) {
            return GetValue( level );
        }

        /// <summary>
        /// Inverse of HealthForLevel.
        /// </summary>
        public double LevelForHealth( double health ) {
            return GetReverseValue( health );
        }
    }
}
