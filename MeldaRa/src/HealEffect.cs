/*
 * Heal effect data with a target and a base amount. It is scaled per level by the same ability
 * damage progression value that damage uses.
 */
using System;

namespace MeldaRa {
    [Serializable]
    public class HealEffect : BaseEffect
    {
        public EffectTarget EffectTarget;
        public float Amount;
        
        public float GetScaledAmount(int level) {
            float damagePerAttack = (float)DamageProgression.GetAbilityDamageProgression().DamageForLevel(level);
            return Amount * damagePerAttack;
        }
    }
}
