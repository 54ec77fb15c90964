/*
 * Destroyed is explicitly 0, so a default LobbyState reads as destroyed; the others follow from 1
 * to 4.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum LobbyState
    {
        Destroyed = 0,
        InLobby,
        Queued,
        MatchFound,
        InGame,
    }
}
