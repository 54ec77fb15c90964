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
    }
}
