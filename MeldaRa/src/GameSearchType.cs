/*
 * Search kinds numbered 0 to 3; Any is 0 and the default.
 */
namespace MeldaRa
{
    public enum GameSearchType
    {
        Any,
        GroupFinder,
        NonRanked,
        Ranked
    }
}
