/*
 * Damage kinds numbered 0 to 4; None is last, and Heal is the default.
 */
namespace MeldaRa
{
    public enum DamageType
    {
        Heal,
        DirectDamage,
        DamageOverTime,
        PbAoe,
        None,
    }
}
