/*
 * Game states numbered 0 to 6; None is the default value.
 */
namespace MeldaRa
{
    public enum GameState
    {
        None,
        StartingWaitPeriod,
        Started,
        WaitingOnPlayers,
        BoardGenerating,
        GamePlaying,
        Waiting,
    }
}
