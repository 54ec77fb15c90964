/*
 * Names cheat commands, numbered implicitly by declaration order from None at 0 up to GetCards at
 * 15.
 */
using System;

namespace MeldaRa
{
    /// <summary>
    /// None is 0, the default.
    /// </summary>
    [Serializable]
    public enum CheatType
    {
        None,
        GrantItem,
        GrantLevelUp,
        WinGame,
        LoseGame,
        UnlockAllQuests,
        Admin,
        noop,
        unlock,
        grant,
        give_tickets,
        take_tickets,
        verify_yourself,
        restore_everything,
        GetCard,
        /// <summary>
        /// Add new commands after GetCards so that no earlier number shifts.
        /// </summary>
        GetCards,
    }
}
