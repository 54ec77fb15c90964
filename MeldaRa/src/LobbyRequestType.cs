/*
 * Names lobby request kinds, numbered implicitly from GetLobbies at 0 up to CancelLobby at 14.
 */
namespace MeldaRa
{
    /// <summary>
    /// Lobby request kinds.
    /// </summary>
    public enum LobbyRequestType
    {
        /// <summary>
        /// Being 0, GetLobbies is what an unset LobbyRequestType reads as.
        /// </summary>
        GetLobbies,
        CreateLobby,
        JoinLobby,
        LeaveLobby,
        RequestMatch,
        CancelRequestMatch,
        SetDeck,
        GetLobby,
        FindLobbies,
        WatchLobby,
        SpectateLobby,
        SelectOpponent,
        StartGame,
        RejectGame,
        CancelLobby,
    }
}
