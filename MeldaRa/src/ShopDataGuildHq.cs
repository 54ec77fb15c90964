/*
 * Price list for guild HQ furniture, in which each of the 14 listed types costs 100.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
  public class ShopDataGuildHq
  {
    private static readonly Dictionary<GuildHqFurnitureType, int> GuildHqFurniturePrices = new Dictionary<GuildHqFurnitureType, int>()
    {
      {GuildHqFurnitureType.BullitenBoard, 100 },
      {GuildHqFurnitureType.Cabinet, 100 },
      {GuildHqFurnitureType.Couch, 100 },
      {GuildHqFurnitureType.ConferenceTable, 100 },
      {GuildHqFurnitureType.Desk, 100 },
      {GuildHqFurnitureType.FloorRug, 100 },
      {GuildHqFurnitureType.Plant, 100 },
      {GuildHqFurnitureType.HangingLamp, 100 },
      {GuildHqFurnitureType.VendingMachine, 100 },
      {GuildHqFurnitureType.Computer, 100 },
      {GuildHqFurnitureType.Kitchen, 100 },
      {GuildHqFurnitureType.TrashCans, 100 },
      {GuildHqFurnitureType.BambooGarden, 100 },
      {GuildHqFurnitureType.Fountain, 100 }
    };

    /// <summary>
    /// Indexes the dictionary directly, so a furniture type with no entry throws
    /// KeyNotFoundException rather than returning a default price. Any new furniture type needs an
    /// entry in the table above.
    /// </summary>
    public static int GetGuildHqFurniturePrice(GuildHqFurnitureType guildHqFurnitureType)
    {
      return GuildHqFurniturePrices[guildHqFurnitureType];
    }
  }
}
