using System.Collections.Generic;
using NodaTime;
using UnityEngine;

namespace MeldaRa {
    public class HealthProgression : StatProgression {
        public HealthProgression( List<PolyStatCurve> curves ) {
            curves.ForEach( r => Add( r ) );
        }

        public double HealthForLevel( double level ) {
            return GetValue( level );
        }

        /// <summary>
        /// Inverse of HealthForLevel; despite its name, the parameter is a health value, not
        /// experience.
        /// </summary>
        public double LevelForHealth( double xp ) {
            return GetReverseValue( xp );
        }
    }
}
