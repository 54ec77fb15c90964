namespace MeldaRa
{
    /// <summary>
    /// Explicit numbers; keep them stable when adding types.
    /// </summary>
    public enum BuffType
    {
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
    }
}
