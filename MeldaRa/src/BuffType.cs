/*
 * Names buff kinds with explicit numbers from None at 0 up to Val at 29, one per member with no
 * gaps between them.
 */
namespace MeldaRa
{
    /// <summary>
    /// Explicit numbers; keep them stable when adding types.
    /// </summary>
    public enum BuffType
    {
        /// <summary>
        /// An unset BuffType field is 0, so it reads as None.
        /// </summary>
        None = 0,
        Strike = 1,
        Poison = 2,
        Attack = 3,
        Protect = 4,
        DamageIncreasePercent = 5,
        Critical = 6,
        ChainBonus = 7,
        DamageDecreasePercent = 8,
        BonusSwap = 9,
        HealingIncreasePercent = 10,
        CardHpIncrease = 11,
        ExperienceGainIncreasePercent = 12,
        N_A = 13,
        Horizontal = 14,
        Vertical = 15,
        Cross = 16,
        Area = 17,
        Rainbow = 18,
        RandomMatch = 19,
        VerticalArea = 20,
        HorizontalArea = 21,
        FourSameRainbow = 22,
        OneColorKind = 23,
        CrossSwipe = 24,
        SameColor = 25,
        ExpPotion = 26,
        ExtraMoveBuff = 27,
        Ham = 28,
        /// <summary>
        /// Val holds 29, so the next new type takes 30.
        /// </summary>
        Val = 29,
    }
}
