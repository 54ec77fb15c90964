/*
 * Flag enum; Basic, Event and Guild are single bits, and None is zero.
 */
using System;

namespace MeldaRa
{
    [Flags]
    [Serializable]
    public enum CardCategory
    {
        None = 0,
        Basic = 1,
        Event = 2,
        Guild = 4
    }
}
