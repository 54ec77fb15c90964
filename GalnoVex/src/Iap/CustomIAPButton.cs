/*
 * Wires a Unity UI Button to in-app purchases and describes a catalog product with game-specific
 * settings. SetupButton takes a store Product and two callbacks. It stores the product id and
 * callbacks on the component and routes clicks to IapManager.Instance.IAPButtonClicked.
 * CustomProductItem extends the Unity catalog entry with rewards, level gates and display
 * settings, and can copy itself into the server-side product type.
 */
using System.Collections.Generic;
using MeldaRa;
using MeldaRa.Iap;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace GalnoVex.Iap
{
  [RequireComponent(typeof(Button))]
  public class CustomIAPButton : MonoBehaviour
  {
    /// <summary>
    /// Public get, private set: only SetupButton assigns these callbacks.
    /// </summary>
    public System.Action<Product> OnPurchaseComplete { get; private set; }
    public System.Action<Product, PurchaseFailureReason> OnPurchaseFail { get; private set; }
    [HideInInspector]
    public string ProductId;

    public void SetupButton( Product product, System.Action<Product> onPurchaseCompleteEvent, System.Action<Product, PurchaseFailureReason> onPurchaseFailEvent )
    {
      ProductId = product.definition.id;
      Button buttonComponent = GetComponent<Button>();
      if( buttonComponent == null )
      {
        Debug.LogError( "Button is null" );
      }
      else
      {
        // A null callback leaves any earlier callback in place rather than clearing it.
        if( onPurchaseCompleteEvent != null )
        {
          OnPurchaseComplete = onPurchaseCompleteEvent;
        }

        if( onPurchaseFailEvent != null )
        {
          OnPurchaseFail = onPurchaseFailEvent;
        }

        // The click handler passes this component itself, so the manager can read ProductId and
        // the callbacks from it.
        ClientUtils.AddButtonListener( buttonComponent, () => IapManager.Instance.IAPButtonClicked( this ) );
      }

      // These checks run even when the Button was missing. A missing button skips only the
      // callback and listener setup.
      if( string.IsNullOrEmpty( ProductId ) )
      {
        Debug.LogError( "IAPButton productId is empty" );
      }

      // This lookup still runs when ProductId is empty, so an empty id logs both the error and
      // this warning.
      if( !IapManager.Instance.HasProductInCatalog( ProductId ) )
      {
        Debug.LogWarning( "The product catalog has no product with the ID \"" + ProductId + "\"" );
      }
    }
  }

  /// <summary>
  /// Serializable, so Unity can store these extra fields alongside the catalog entry.
  /// </summary>
  [System.Serializable]
  public class CustomProductItem : ProductCatalogItem
  {
    public List<Item> PurchaseRewards = new List<Item>();
    public string ExtraProductInfo;
    public string ExtraPromotionalInfo;
    public IapPromotionalType PromoType;
    public IapBannerItemType BannerType;
    public int LevelAtWhichAvailable;
    public int LevelAtWhichToRemovePrompt;
    public int LevelAtWhichUnavailable;
    public bool ShouldShowInIapListing;
    public int NumberOfAllowedPurchasesPerAccount;
    public ItemType ItemType;
    public bool IsGrowthProduct;

    /// <summary>
    /// Copies each field by value, but PurchaseRewards is assigned by reference. The server item
    /// and this item share one list, so a change to either is visible in both.
    /// </summary>
    public MeldaRa.Iap.Server.CustomProductItem ToServerProductItem()
    {
      return new MeldaRa.Iap.Server.CustomProductItem
      {
        id = id,
        ExtraProductInfo = ExtraProductInfo,
        ExtraPromotionalInfo = ExtraPromotionalInfo,
        PromoType = PromoType,
        BannerType = BannerType,
        LevelAtWhichAvailable = LevelAtWhichAvailable,
        LevelAtWhichToRemovePrompt = LevelAtWhichToRemovePrompt,
        LevelAtWhichUnavailable = LevelAtWhichUnavailable,
        ShouldShowInIapListing = ShouldShowInIapListing,
        NumberOfAllowedPurchasesPerAccount = NumberOfAllowedPurchasesPerAccount,
        ItemType = ItemType,
        IsGrowthProduct = IsGrowthProduct,
        PurchaseRewards = PurchaseRewards
      };
    }
  }
}
