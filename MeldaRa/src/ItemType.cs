/*
 * Item type codes with explicit numbers from 0 to 57, each used once, so stored values keep their
 * meaning even if members move. GuildFunds, DonationTicket and GuildSalary are listed as 6, 5 and
 * 4, the reverse of numeric order.
 */
namespace MeldaRa
{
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
        /// <summary>
        /// TestType1 to TestType5 take 18 to 22, so the items after them start at 23.
        /// </summary>
        TestType1 = 18,
        TestType2 = 19,
        TestType3 = 20,
        TestType4 = 21,
        TestType5 = 22,
        EventTicket = 23,
        GuildBattleTicket = 24,
        Weapon = 25,
        OffHand = 26,
        Body = 27,
        Head = 28,
        Accessory = 29,
        Mount = 30,
        BusinessTable = 31,
        Fame = 32,
        Xp = 33,
        Trinket = 34,
        Knowledge = 35,
        BlackMarketIngot = 36,
        House = 37,
        StarterNpc = 38,
        GuildNpc = 39,
        GuildSmith = 40,
        GuildLocksmith = 41,
        Crd = 42,
        PowerGem = 43,
        CharacterRenames = 44,
        GuildRenames = 45,
        ReasonableGold = 46,
        Consumable = 47,
        Cosmetic = 48,
        GuildCoin = 49,
        XpPotion = 50,
        Amethyst = 51,
        Bundle = 52,
        ClassXp = 53,
        ControlHubChips = 54,
        GearChestLuck = 55,
        PremiumCurrencyItem = 56,
        TicketQuest = 57
    }
}
