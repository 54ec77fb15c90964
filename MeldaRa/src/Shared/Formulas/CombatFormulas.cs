
/*
 * Static helpers for damage arithmetic: scaling by level through DamageProgression, and percentage
 * increases or decreases.
 */
namespace MeldaRa.Shared.Formulas
{
    public class CombatFormulas
    {
        public static float ScaleDamage(float value, int level) {
            var multiplier = (float)DamageProgression.GetAbilityDamageProgression().DamageForLevel(level);
            return value * multiplier;
        }
        
        /// <summary>
        /// percent is in whole units, so 200 with 10 gives 220, and DecreaseByPercent of 200 with
        /// 25 gives 150.
        /// </summary>
        public static float IncreaseByPercent(float baseAmount, float percent) {
            if (percent == 0) {
                return baseAmount;
            }

            return baseAmount + (baseAmount * percent / 100);
        }
        
        public static float DecreaseByPercent(float baseAmount, float percent) {
            if (percent == 0) {
                return baseAmount;
            }
            return baseAmount - (baseAmount * percent / 100);

        }
    }
}
