namespace MeldaRa
{
    /// <summary>
    /// Numbers are explicit and listed out of order (6, 5, 4). The number, not the position in the
    /// list, identifies the item, so never reuse or renumber one.
    /// </summary>
    public enum ItemType
    {
        None = 0,
        Gold = 1,
        SummonTicket = 2,
        Gems = 3,
        GuildFunds = 6,
        DonationTicket = 5,
        GuildSalary = 4,
        Medal = 7,
        Plaque = 8,
        PlayerExperiencePotion30 = 9,
        EventTicketPotion = 10,
        BundleOfGold = 11,
        GuildPoints = 12,
        IapWelcomePack = 13,
        IapGrowthPack1 = 14,
        IapGrowthPack2 = 15,
        PlayerExperience = 16,
        DynamicItemType = 17,
        TestType1 = 18,
        TestType2 = 19,
        TestType3 = 20,
        TestType4 = 21,
        TestType5 = 22,
        /// <summary>
        /// 23 and 24 follow the test types. Add new items from 25 on.
        /// </summary>
        EventTicket = 23,
        GuildBattleTicket = 24
    }
}
