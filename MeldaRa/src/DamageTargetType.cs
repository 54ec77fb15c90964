/*
 * Two target kinds; Player is 0, so unset values read as Player.
 */
namespace MeldaRa
{
    public enum DamageTargetType
    {
        Player,
        Monster
    }
}
