/*
 * Serializable enum of card subtypes with implicit values 0 to 4.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum CardSubType
    {
        Buff,
        Debuff,
        Damage,
        Healing,
        Attack
    }
}
