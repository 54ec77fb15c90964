/*
 * Holds a guild headquarters' level, its furniture and any extra guild buffs, and turns them into
 * buff effects for a given scope. Missing furniture is treated as level 0, and upgrading
 * ConferenceTable also raises the HQ level. Only the level and the furniture list are protobuf
 * members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GuildHqData
    {
        [ProtoMember(1)]
        public int GuildHqLevel = 1;
        [ProtoMember(2)]
        public List<GuildHqFurniture> GuildHqFurnitures = new List<GuildHqFurniture>();

        /// <summary>
        /// Not a ProtoMember, so protobuf leaves it out and it must be filled again after
        /// deserializing.
        /// </summary>
        public List<GuildHqBuff> GuildBuffs = new List<GuildHqBuff>();

        public GuildHqFurniture GetByFurnitureType(GuildHqFurnitureType guildHqFurnitureType)
        {
            var gf = GuildHqFurnitures.FirstOrDefault(f => f.GuildHqFurnitureType == guildHqFurnitureType);
            // A level-0 placeholder is returned for missing furniture but is not added to the
            // list.
            return gf ?? GuildHqFurniture.CreateGuildHqBuilding(guildHqFurnitureType, 0);

        }

        public int GetFurnitureLevel(GuildHqFurnitureType guildHqFurnitureType)
        {
            return GetByFurnitureType(guildHqFurnitureType).Level;
        }
        public void UpgradeGuildHqFurniture(GuildHqFurnitureType guildHqFurnitureType)
        {
            var f = GuildHqFurnitures.FirstOrDefault(gf => gf.GuildHqFurnitureType == guildHqFurnitureType);
            if (f == null)
            {
                // First-time upgrades add the piece at level 1, and later ones increment it.
                f = GuildHqFurniture.CreateGuildHqBuilding(guildHqFurnitureType, 1);
                GuildHqFurnitures.Add(f);
            }
            else
            {
                f.Level++;
            }

            if (guildHqFurnitureType == GuildHqFurnitureType.ConferenceTable)
            {
                // The HQ level tracks ConferenceTable: starting at 1, the first ConferenceTable
                // upgrade makes it 2.
                GuildHqLevel++;
            }
        }

        public List<GuildHqFurniture> GuildHqFurnitureActive(GuildBuffScope guildBuffScope)
        {
            // FloorRug is active only in PvpPhaseTwo, and every other scope gets all placed
            // furniture except FloorRug; level-0 entries are skipped in both cases.
            if(guildBuffScope == GuildBuffScope.PvpPhaseTwo)
            {
                return GuildHqFurnitures.Where(f => f.Level > 0 && f.GuildHqFurnitureType==GuildHqFurnitureType.FloorRug).ToList();
            }
            return GuildHqFurnitures.Where(f => f.Level > 0 && f.GuildHqFurnitureType != GuildHqFurnitureType.FloorRug).ToList();
        }


        public List<GuildHqFurniture> GuildHqFurnitureDisplay()
        {
            var result = new List<GuildHqFurniture>();
            result.AddRange(GuildHqFurnitures);
            // Adds a level-0 placeholder for each enum value with no stored entry, so the display
            // shows every furniture type once, stored entries first.
            foreach (GuildHqFurnitureType guildHqFurnitureType in System.Enum.GetValues(typeof(GuildHqFurnitureType)))
            {
                if (GuildHqFurnitures.Where(f => f.GuildHqFurnitureType == guildHqFurnitureType).Count() == 0)
                {
                    result.Add(GuildHqFurniture.CreateGuildHqBuilding(guildHqFurnitureType, 0));
                }
            }
            return result;
        }

        public List<BuffEffect> GetBuffs(GuildBuffScope guildBuffScop)
        {
            var buffs = new List<BuffEffect>();

            GuildHqFurnitureActive(guildBuffScop).ForEach(b => buffs.Add(b.GetBuff(guildBuffScop)));

            if (GuildBuffs.Count() > 0)
            {
                buffs.AddRange(GuildBuffs.Select(gb => gb.BuffEffect));
            }
            
            // Removes null effects from furniture or from GuildBuffs entries that have none.
            buffs.RemoveAll(b => b == null);
           
            return buffs;
        }
    }
}
