/*
 * Serializable monster kinds numbered 0 to 3; Boss is the default.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum MonsterType
    {
        Boss,
        Minion,
        NORMAL,
        LARGE
    }
}
