/*
 * Turn states are numbered 0 to 22 in declaration order, with None as zero and the default.
 */
using MeldaRa;

namespace MeldaRa {
    public enum PlayerTurnState {
        None,
        StartOfTurn,
        EndOfTurn,
        PreGame,
        SwapWindow,
        PlayerEffectWindow,
        MonsterWindow,
        Update,
        /// <summary>
        /// The six Pob entries hold ordinals 8 through 13 and stay contiguous only while no member
        /// is inserted between them.
        /// </summary>
        PobPlaceOwnCivic,
        PobPlaceEnemyCivic,
        PobPlace1StarPower,
        PobPlace2StarPower,
        PobPlace3StarPower,
        PobChoosingMovement,
        WaitingOnPlayers,
        Pickpocket,
        SelectingCard,
        PickingTiles,
        Attacking,
        Ended,
        Removed,
        WaitMove,
        WaitSwap
    }
}
