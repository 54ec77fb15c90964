namespace GalnoVex
{
    /// <summary>
    /// The steps a battle's loading splash waits for.
    /// </summary>
    public enum LoadingState
    {
        JoiningGame,
        CreatingBoards
    }
}
