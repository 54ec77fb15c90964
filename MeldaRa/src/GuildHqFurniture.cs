/*
 * Describes one piece of guild headquarters furniture by type and level. Display text, upgrade
 * cost and the buff it grants are all derived from those two fields.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GuildHqFurniture
    {
        [ProtoMember(1)]
        public GuildHqFurnitureType GuildHqFurnitureType;

        [ProtoMember(2)]
        public int Level;
        public static GuildHqFurniture CreateGuildHqBuilding(GuildHqFurnitureType guildHqBuildingType, int level)
        {
            var guildHqBuilding = new GuildHqFurniture();
            guildHqBuilding.GuildHqFurnitureType = guildHqBuildingType;
            guildHqBuilding.Level = level;
            return guildHqBuilding;
        }

        /// <summary>
        /// Not serialized and not static, so every instance starts at 10; IsMaxLevel checks for
        /// exact equality.
        /// </summary>
        int MaxLevel = 10;
        public string Description()
        {
            return GuildHqFurnitureType.ToString() + " Description";
        }

        public string Name()
        {
            return GuildHqFurnitureType.ToString();
        }

        public int CostToLevelUp()
        {
            // Cost formula
            // ((cost for level 1 - 2 @ lvl 1) * Level ^ 2.7) + minCost

            if (GuildHqFurnitureType == GuildHqFurnitureType.ConferenceTable)
            {
                // Level 1 costs round(7000 × 1 + 100000) = 107000.
                return (int)Math.Round((7000 * Math.Pow(Level, 2.7)) + 100000);
            }

            // Level 0 costs 30000 and level 1 costs 31500. Level 2 costs about 1500 × 6.50 + 30000
            // ≈ 39747.
            return (int)Math.Round((1500 * Math.Pow(Level, 2.7)) + 30000);
        }

        public bool IsMaxLevel()
        {
            return Level == MaxLevel;
        }

        public BuffEffect GetBuff(GuildBuffScope guildBuffScope)
        {
            return GuildHqFurnitureDefinitions.GetFurnitureBuff(GuildHqFurnitureType, Level, guildBuffScope);
        }
    }
}
