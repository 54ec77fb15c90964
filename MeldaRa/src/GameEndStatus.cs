/*
 * Eight end-status values numbered 0 to 7; TeamWon is the default.
 */
namespace MeldaRa
{
    public enum GameEndStatus
    {
        TeamWon,
        OpponentWon,
        Lost,
        Won,
        Defeat,
        PlayerWon,
        TEAM_ALIVE,
        Victory
    }
}
