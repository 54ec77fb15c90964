/*
 * Day flags with one bit each, so Monday|Friday is 34.
 */
using System;
using MeldaRa;

namespace MeldaRa {
    [Flags]
    public enum QuestDayOfWeek {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        /// <summary>
        /// A separate bit, not the 127 that all seven days combine to.
        /// </summary>
        EveryDay = 128
    }
}
