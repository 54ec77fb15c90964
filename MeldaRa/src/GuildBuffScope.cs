/*
 * Serializable scope enum: All is 0 and the default, PvpPhaseTwo is 1.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum GuildBuffScope 
    {
        All,
        PvpPhaseTwo
    }
}
