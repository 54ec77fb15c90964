/*
 * Serializable ability kinds: OnMatch is 0 and the default, Turn is 1.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum MonsterAbilityType
    {
        OnMatch,
        Turn
    }
}
