/*
 * Serializable enum of damage modifier kinds, implicitly numbered 0 to 5.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum DamageModType
    {
        ColorAffinity,
        Buffs,
        Protect,
        BoardEnergy,
        TileDestructionFallout,
        DestroyDamageEffect
    }
}
