/*
 * Fills one row of the in-app purchase listing from a CustomProductItem. SetupItem looks up the
 * matching Unity store product and takes its image, title and price from it. It takes the banner,
 * gem icon and info text from the custom item. Plain products get a CustomIAPButton attached at
 * runtime. Promotional products instead open the promo panel on click.
 */
using System.Linq;
using MeldaRa;
using MeldaRa.Iap;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace GalnoVex.Iap
{
  public class IapListedItem : MonoBehaviour
  {
    [SerializeField]
    Button ButtonComponent;
    [SerializeField]
    Image ListedItemImage;
    [SerializeField]
    Image ItemBannerImage;
    [SerializeField]
    Image GemImage;
    [SerializeField]
    Text ExtraPromoInfoText;
    [SerializeField]
    Text ItemNameText;
    [SerializeField]
    Text ExtraItemInfoText;
    [SerializeField]
    Text CostText;
    [SerializeField]
    Sprite HotBannerSprite;
    [SerializeField]
    Sprite NewBannerSprite;

    public void SetupItem( CustomProductItem iapProduct )
    {
      // The id must exist in the store, since metadata is read from the result without a check.
      Product unityProduct = IapManager.Instance.GetUnityProductById( iapProduct.id );
      ProductMetadata productMetadata = unityProduct.metadata;

      // The image key is the id's text after its last dot. For example, "shop.gems.small" gives
      // "small", and an id with no dot is used whole.
      string imageId = iapProduct.id.Split( new char[] { '.' } ).Last();
      ListedItemImage.sprite = CatalogImages.GetIapImage( imageId, ImageVariant.bundle );

      SetupBannerImage( iapProduct.BannerType );
      SetupGemImage( iapProduct.PromoType );

      // Info
      ExtraPromoInfoText.text = iapProduct.ExtraPromotionalInfo;
      ExtraItemInfoText.text = iapProduct.ExtraProductInfo;
      ItemNameText.text = productMetadata.localizedTitle;
      CostText.text = productMetadata.localizedPriceString;

      // Only NonePromo products buy directly from this row. Every other promo type shows a panel
      // first.
      if( iapProduct.PromoType == IapPromotionalType.NonePromo )
      {
        // A new component is added on each call, so calling SetupItem twice on the same row stacks
        // two buttons.
        CustomIAPButton customIAPButton = ButtonComponent.gameObject.AddComponent<CustomIAPButton>();
        customIAPButton.SetupButton( unityProduct,
          p =>
          {
          },
          ( p, r ) =>
          {
            // The purchase-complete callback above is left empty. Only a failure is reported, as
            // an error event with the title and reason.
            string error = string.Format( "OnProductFailed was called for product '{0}'. Failure Reason: '{1}'", p.metadata.localizedTitle, r.ToString() );
            ClientContext.Default().Client.LogErrorEvent( error );
          }
        );
      }
      else
      {
        // This screen transition is sent when the row is set up, not when it is clicked.
        AnalyticsClient.OnScreenTransition( "IAP Panel", "Promo Bundle Panel for product: " + unityProduct.metadata.localizedTitle );
        ClientUtils.AddButtonListener( ButtonComponent, () => IapManager.Instance.PromoPanelController.ShowPanel( unityProduct ) );
      }
    }

    void SetupBannerImage( IapBannerItemType bannerType )
    {
      switch( bannerType )
      {
        case IapBannerItemType.Hot:
          ItemBannerImage.sprite = HotBannerSprite;
          break;

        case IapBannerItemType.New:
          ItemBannerImage.sprite = NewBannerSprite;
          break;

        // Any other banner type hides the image. Nothing here re-enables it, so a reused row keeps
        // it hidden.
        default:
          ItemBannerImage.enabled = false;
          break;
      }
    }

    void SetupGemImage( IapPromotionalType promoType )
    {
      // The gem icon appears only on plain, non-promotional products.
      GemImage.gameObject.SetActive( promoType == IapPromotionalType.NonePromo );
    }
  }
}
