/*
 * Damage effect data with a target and a base amount. GetScaledAmount multiplies the amount by the
 * ability damage progression's value for a level, cast to float.
 */
using System;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    public class DamageEffect : BaseEffect
    {
        public EffectTarget EffectTarget;
        public float Amount;

        public float GetScaledAmount(int level) {
            float damagePerAttack = (float)DamageProgression.GetAbilityDamageProgression().DamageForLevel(level);
            // For example, Amount 0.5 at a level whose progression value is 200 gives 100.
            return Amount * damagePerAttack;
        }
    }
}
