using MeldaRa;

namespace MeldaRa {
    /// <summary>
    /// None is 0, so a default or unset turn state reads as None rather than a real window.
    /// </summary>
    public enum PlayerTurnState {
        None,
        StartOfTurn,
        EndOfTurn,
        PreGame,
        SwapWindow,
        PlayerEffectWindow,
        MonsterWindow
    }
}
