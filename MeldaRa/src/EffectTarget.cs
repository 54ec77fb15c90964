/*
 * Effect target kinds numbered from 0; None is the default value.
 */
namespace MeldaRa
{
    public enum EffectTarget
    {
        None,
        Opponents,
        Team,
        Self,
        CurrentTarget
    }
}
