/*
 * Buff subtypes numbered implicitly from None at 0.
 */
namespace MeldaRa
{
    public enum BuffSubtype
    {
        None,
        MysteryBox,
        GuildBuff,
        N_A,
        Shifter,
        Mime
    }
}
