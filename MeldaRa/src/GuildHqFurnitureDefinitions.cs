/*
 * Maps a guild HQ furniture piece and its level to the combat buff it grants, or to null when it
 * grants none. Each recognised type builds a new BuffEffect with a fixed buff type, a Duration of
 * 999 and a tile-match spec for one BmType. After the switch, the spec and a capped strength are
 * attached in one place. FloorRug is the only type whose result depends on the buff scope.
 */
using System.Linq;
using MeldaRa.Iap;
using Newtonsoft.Json;
using NodaTime;
using ProtoBuf;

namespace MeldaRa
{
  public static class GuildHqFurnitureDefinitions
  {
    public static BuffEffect GetFurnitureBuff(GuildHqFurnitureType guildHqFurnitureType, int furnitureLevel, GuildBuffScope guildBuffScope)
    {
      BuffEffect furnitureBuff = null;
      // Every case that creates a buff assigns its own spec, so this starting value is never the
      // one attached. A new case must set its own spec.
      TileMatchSpec furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Red, RelationType.Neutral);

      // Types with no case here, such as Cabinet, Couch, Desk, Computer, ConferenceTable and
      // Fountain from the price table, leave the buff null and the method returns null.
      switch (guildHqFurnitureType)
      {
        // The five colour-specific pieces all give DamageIncreasePercent and differ only in the
        // BmType they match: Red, Blue, Green, Light or Dark.
        case GuildHqFurnitureType.VendingMachine:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.DamageIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Red, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.BullitenBoard:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.DamageIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Blue, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.Plant:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.DamageIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Green, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.HangingLamp:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.DamageIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Light, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.TrashCans:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.DamageIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Dark, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.Kitchen:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.HealingIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Any, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.FloorRug:
          // The rug applies only in the PvpPhaseTwo scope. For any other scope the method returns
          // null before building anything.
          if (guildBuffScope != GuildBuffScope.PvpPhaseTwo) { return null; }
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.DamageIncreasePercent;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Any, RelationType.Neutral);
          break;
        case GuildHqFurnitureType.BambooGarden:
          furnitureBuff = new BuffEffect();
          furnitureBuff.BuffType = BuffType.CardHpIncrease;
          furnitureBuff.Duration = 999d;
          furnitureTileMatchSpec = TileMatchSpec.BmTypeSpec(MatchCondition.Matches, BmType.Any, RelationType.Neutral);
          break;
      }
      if (furnitureBuff != null)
      {
        furnitureBuff.FromBmTypeSpec = furnitureTileMatchSpec;
        // Strength is the furniture level capped at 20, so level 7 gives 7 and level 35 gives 20.
        // There is no lower bound, so a level of 0 or below passes through unchanged.
        furnitureBuff.Strength = furnitureLevel > 20 ? 20 : furnitureLevel;
      }
      return furnitureBuff;
    }
  }
}
