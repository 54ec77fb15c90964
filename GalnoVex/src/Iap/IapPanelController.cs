/*
 * Builds the purchase list screen. On Start it wires the exit button and creates one row per
 * available product from IapManager. While enabled, it shows a loading panel when an item is
 * clicked and hides it when IapManager reports a purchase result.
 */
using MeldaRa;
using MeldaRa.Iap;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex.Iap
{
    public class IapPanelController : MonoBehaviour
    {
        [SerializeField]
        private IapListedItem IapListedItemPrefab;
        [SerializeField]
        private RectTransform IapListedItemParent;
        [SerializeField]
        private Button ExitIapButton;
        [SerializeField]
        private RectTransform LoadingPanel;

        void Start() {
            ClientUtils.AddButtonListener(ExitIapButton, ExitIapButtonClicked, true);

            PopulateList();
        }

        /// <summary>
        /// IapManager.Instance must already be set when this component enables, because its events
        /// are subscribed here and removed again in OnDisable.
        /// </summary>
        void OnEnable() {
            IapManager.Instance.onClickedItemEvent += OnItemClicked;
            IapManager.Instance.onPurchaseResultUIEvent += OnPurchaseResult;
        }

        void OnDisable() {
            IapManager.Instance.onClickedItemEvent -= OnItemClicked;
            IapManager.Instance.onPurchaseResultUIEvent -= OnPurchaseResult;
        }

        private void OnItemClicked() {
            if (!LoadingPanel.gameObject.activeSelf) {
                LoadingPanel.gameObject.SetActive(true);
            }
        }

        private void OnPurchaseResult() {
            // IapManager also raises the result event from its own OnDestroy, and this check skips
            // the panel once Unity has destroyed it.
            if (LoadingPanel != null) {
                LoadingPanel.gameObject.SetActive(false);
            }
        }

        private void PopulateList() {
            // Discount promos first, then sort by apple tier, matching how apple sorts them in app store connect
            var orderedList = IapManager.Instance.GetAllAvailableProducts()
                        .OrderByDescending(p => p.PromoType == IapPromotionalType.DiscountPromo).ThenBy(p => p.applePriceTier).ToList();
            // For example, a discount promo at tier 5, a plain item at tier 1 and a discount promo
            // at tier 2 are listed as the tier 2 discount, then the tier 5 discount, then the tier
            // 1 item.
            foreach (var item in orderedList) {
                if (item == null) {
                    continue;
                }

                var listItem = Instantiate(IapListedItemPrefab, IapListedItemParent, false);
                listItem.SetupItem(item);
            }
        }

        private void ExitIapButtonClicked() {
            SceneLoader.Instance.UnloadCurrentScene();
        }
    }
}
