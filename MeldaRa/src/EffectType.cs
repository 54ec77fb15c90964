/*
 * Eleven effect kinds with implicit values 0 to 10; BuffEffect is 0, so it is the default.
 */
namespace MeldaRa
{
    public enum EffectType
    {
        BuffEffect,
        ConvertEffect,
        DestroyEffect,
        SwapEffect,
        SpecialTileActivate,
        MoveEntityEffect,
        DamageEffect,
        HealEffect,
        SpecialTileEffect,
        ManaEffect,
        BlindEffect,
    }
}
