/*
 * Mana effect data holding a target, a distribution mode (FromDestroyedTiles or Static) and a mana
 * distribution.
 */
using System;

namespace MeldaRa {
    [Serializable]
    public class ManaEffect : BaseEffect
    {
        public enum Type
        {
            FromDestroyedTiles,
            Static
        }

        public EffectTarget EffectTarget;
        public Type DistributionType;
        public ManaDistribution ManaDistribution;
    }
}
