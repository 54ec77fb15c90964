/*
 * Describes a named loot source: how many Rolls it makes (default 1), a DropRate for the whole
 * container, and a table giving each PlayerItemDef its own DropRate.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json.Converters;

namespace MeldaRa
{
    [Serializable]
    public class LootContainer
    {
        public string Tag;

        public String Name { get; set; }
        public int Rolls { get; set; } = 1;
        public DropRate DropRate { get; set; }
        public Dictionary<PlayerItemDef, DropRate> LootTable { get; set; } = new Dictionary<PlayerItemDef, DropRate>();
    }
}
