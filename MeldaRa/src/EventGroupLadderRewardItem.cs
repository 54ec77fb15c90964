/*
 * Ladder reward entry that converts itself into a PlayerItemDef.
 */
using System;

namespace MeldaRa
{
  [Serializable]

  public class EventGroupLadderRewardItem
  {
    public PlayerItemType LootItemType;
    public ItemType ItemType;
    public int Quantity;
    public string CardAbilityId;

    /// <summary>
    /// Currency rewards keep Quantity and are marked EventUnClaimed under availabilityId. Card
    /// rewards pass CardAbilityId with 1 and ignore Quantity. Any other LootItemType throws
    /// ApplicationException.
    /// </summary>
    public PlayerItemDef ToPlayerItemDef(string availabilityId)
    {
      if (LootItemType == PlayerItemType.Currency)
      {
        return new PlayerItemDef(ItemType, Quantity, ItemAvailability.EventUnClaimed, availabilityId);
      }
      if (LootItemType == PlayerItemType.Card)
      {
        return new PlayerItemDef(CardAbilityId, 1);
      }
      throw new ApplicationException("Invalid PlayerItemType");
    }
  }
}
