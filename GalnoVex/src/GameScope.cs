namespace GalnoVex
{
    /// <summary>
    /// State that lives as long as one game; ClientContext makes a new one for every game.
    /// </summary>
    public class GameScope
    {
    }
}
