/*
 * Translates an in-app purchase type into the items it grants.
 */
using System.Collections.Generic;
using MeldaRa.Iap;

namespace MeldaRa
{
  public class ShopDataIap
  {
    /// <summary>
    /// Builds a new list on each call. Each gem tier adds one Gems item whose count matches the
    /// tier, so Gems180 yields 180 gems. The four pack types, and any value not listed, leave the
    /// list empty, so callers get no items rather than an exception.
    /// </summary>
    public static List<Item> IapPurchaseResults(IapPurchaseType iapPurchaseType)
    {
      var purchaseResults = new List<Item>();

      switch (iapPurchaseType)
      {
        case IapPurchaseType.Gems15:
          purchaseResults.Add(new Item(ItemType.Gems, 15));
          break;

        case IapPurchaseType.Gems50:
          purchaseResults.Add(new Item(ItemType.Gems, 50));
          break;

        case IapPurchaseType.Gems180:
          purchaseResults.Add(new Item(ItemType.Gems, 180));
          break;

        case IapPurchaseType.Gems500:
          purchaseResults.Add(new Item(ItemType.Gems, 500));
          break;

        case IapPurchaseType.Gems1250:
          purchaseResults.Add(new Item(ItemType.Gems, 1250));
          break;

        case IapPurchaseType.Gems2250:
          purchaseResults.Add(new Item(ItemType.Gems, 2250));
          break;

        case IapPurchaseType.Growthpack1:
          break;
        case IapPurchaseType.Growthpack2:
          break;
        case IapPurchaseType.Recruitingspreepack:
          break;
        case IapPurchaseType.Promotionpack:
          break;
      }

      return purchaseResults;
    }
  }
}
