/*
 * Damage multiplier curve built from a list of PolyStatCurve entries, with a shared instance for
 * ability damage.
 */
using System.Collections.Generic;
using NodaTime;
using UnityEngine;

namespace MeldaRa {
    public class DamageProgression : StatProgression {
        /// <summary>
        /// Shared across callers; a Set call replaces it, and the getter builds it lazily from
        /// StaticData if nothing was set.
        /// </summary>
        private static DamageProgression AbilityDamageProgression;

        public static void SetAbilityDamageProgression(  List<PolyStatCurve> curves ) {
            AbilityDamageProgression = new DamageProgression( curves );
        }

        public static DamageProgression GetAbilityDamageProgression() {
            if( AbilityDamageProgression == null ) {
                AbilityDamageProgression = new DamageProgression( StaticData.AbilityDamageCurves );
            }

            return AbilityDamageProgression;
        }

        private bool Testing = false;

        public DamageProgression( List<PolyStatCurve> curves ) {
            curves.ForEach( r => Add( r ) );
        }

        public DamageProgression() {
            // With no curves added, DamageForLevel returns the level unchanged instead of
            // evaluating curves.
            Testing = true;
        }

        public double DamageForLevel( double level ) {
            if( Testing ) {
                // For example, level 3 gives 3.
                return 1 * level;
            }
            return GetValue( level );
        }
    }
}
