/*
 * Four damage contexts numbered 0 to 3; Match is the default.
 */
namespace MeldaRa
{
    public enum DamageContext
    {
        Match,
        Effect,
        Attack,
        Executive,
    }
}
