/*
 * Twelve stage values numbered from 0; None is 7, so the default value is Matching, not None.
 */
namespace MeldaRa
{
    public enum ChainBonusStage
    {
        Matching,
        ReadyForActivation,
        Activated,
        Assemble,
        Match,
        ChainBonus,
        Full,
        None,
        Off,
        Preparing,
        Starting,
        Waiting
    }
}
