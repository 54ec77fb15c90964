/*
 * Checks GuildHqData on its own, without a server: upgrading furniture raises its level and the HQ
 * level, and changes the next upgrade cost. It also checks that the display lists every furniture
 * type, and that GetBuffs puts buffs from furniture first and the guild's bought buffs after them.
 */
using System;
using System.Linq;
using MeldaRa;
using Xunit;

namespace GalnoVex.Tests
{
    /// <summary>
    /// A guild's headquarters: furniture upgrades, their costs and the buffs they grant.
    /// </summary>
    public class GuildHqTests
    {
        /// <summary>
        /// One conference table upgrade is enough to bring GuildHqLevel to 2. A furniture type that
        /// was never upgraded, like Kitchen here, still gets a display entry at level 0, so the
        /// display has one entry per enum value.
        /// </summary>
        [Fact]
        public void UpgradingFurnitureRaisesItsLevelAndTheConferenceTableTheHq()
        {
            var hq = new GuildHqData();
            hq.UpgradeGuildHqFurniture(GuildHqFurnitureType.Plant);
            hq.UpgradeGuildHqFurniture(GuildHqFurnitureType.Plant);
            hq.UpgradeGuildHqFurniture(GuildHqFurnitureType.ConferenceTable);

            Assert.Equal(2, hq.GetFurnitureLevel(GuildHqFurnitureType.Plant));
            Assert.Equal(0, hq.GetFurnitureLevel(GuildHqFurnitureType.Kitchen));
            Assert.Equal(2, hq.GuildHqLevel);
            Assert.Equal(39747, hq.GetByFurnitureType(GuildHqFurnitureType.Plant).CostToLevelUp());
            Assert.Equal(107000, hq.GetByFurnitureType(GuildHqFurnitureType.ConferenceTable).CostToLevelUp());
            var display = hq.GuildHqFurnitureDisplay();
            Assert.Equal(Enum.GetValues(typeof(GuildHqFurnitureType)).Length, display.Count);
            Assert.Equal(0, display.Single(f => f.GuildHqFurnitureType == GuildHqFurnitureType.Kitchen).Level);
        }

        /// <summary>
        /// Furniture is added straight at fixed levels, skipping upgrades. For both scopes the
        /// furniture buff comes first and the bought buff last. Assert.Same shows GetBuffs hands
        /// back the bought BuffEffect instance itself.
        /// </summary>
        [Fact]
        public void FurnitureBuffsMatchTheirScope()
        {
            var hq = new GuildHqData();
            hq.GuildHqFurnitures.Add(GuildHqFurniture.CreateGuildHqBuilding(GuildHqFurnitureType.Plant, 25));
            hq.GuildHqFurnitures.Add(GuildHqFurniture.CreateGuildHqBuilding(GuildHqFurnitureType.Couch, 3));
            hq.GuildHqFurnitures.Add(GuildHqFurniture.CreateGuildHqBuilding(GuildHqFurnitureType.FloorRug, 4));
            hq.GuildHqFurnitures.Add(GuildHqFurniture.CreateGuildHqBuilding(GuildHqFurnitureType.Kitchen, 0));
            var bought = new BuffEffect { BuffType = BuffType.ExperienceGainIncreasePercent };
            hq.GuildBuffs.Add(new GuildHqBuff { BuffEffect = bought });

            var all = hq.GetBuffs(GuildBuffScope.All);
            Assert.Equal(2, all.Count);
            Assert.Equal((BuffType.DamageIncreasePercent, BmType.Green, 20), (all[0].BuffType, all[0].FromBmTypeSpec.BmType, all[0].Strength));
            Assert.Same(bought, all[1]);

            var phaseTwo = hq.GetBuffs(GuildBuffScope.PvpPhaseTwo);
            Assert.Equal((BuffType.DamageIncreasePercent, BmType.Any, 4), (phaseTwo[0].BuffType, phaseTwo[0].FromBmTypeSpec.BmType, phaseTwo[0].Strength));
            Assert.Same(bought, phaseTwo[1]);
        }
    }
}
