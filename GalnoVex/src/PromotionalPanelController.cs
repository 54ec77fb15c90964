/*
 * Shows a promotional purchase popup for a store product. PromotionalPanelController maps the
 * product id to a panel type, instantiates the matching prefab under a canvas and calls Setup.
 * BasePromoPanel labels the buy button with the localized price and attaches a purchase button
 * whose success closes the popup. The background and close buttons destroy the popup, while a
 * failed purchase is logged as an error event and leaves it open.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Linq;

namespace GalnoVex
{
    public class BasePromoPanel : MonoBehaviour
    {
        [SerializeField]
        private Button TransparentBGButton;
        [SerializeField]
        private Button CloseButton;
        [SerializeField]
        protected Button BuyButton;
        [SerializeField]
        protected Button NotNowButton;

        public virtual void Setup(Product unityProduct) {
            ClientUtils.AddButtonListener(TransparentBGButton, OnCloseButtonClick, true);
            ClientUtils.AddButtonListener(CloseButton, OnCloseButtonClick, true);

            // With a localized price string of "$4.99", the label reads "BUY $4.99".
            BuyButton.GetComponentInChildren<Text>().text = string.Format("BUY {0}", unityProduct.metadata.localizedPriceString);
            // Every call to Setup adds another CustomIAPButton component to the buy button.
            var button = BuyButton.gameObject.AddComponent<Iap.CustomIAPButton>();
            button.SetupButton(unityProduct, p => OnPurchaseSuccess(), (p, r) => {
                var message = string.Format("OnProductFailed was called for product '{0}'. Failure Reason: '{1}'",
                                            p.metadata.localizedTitle, r.ToString());
                ClientContext.Default().Client.LogErrorEvent(message, null);
            });
        }

        private void OnCloseButtonClick() {
            Destroy(gameObject);
        }

        private void OnPurchaseSuccess() {
            // Destroy takes effect at the end of the frame, so the scene check below still runs.
            // The purchase screen is unloaded only when it is the active scene.
            Destroy(gameObject);

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == SceneName.Iap.ToString()) {
                SceneLoader.Instance.UnloadCurrentScene();
            }
        }
    }

    public class PromotionalPanelController : MonoBehaviour
    {
        public void ShowPanel(Product product) {
            var canvasTransform = ClientUtils.TopmostNonDontDestroyOnLoadCanvasTransform();
            PromoPanelType panelType = PromoPanelType.None;
            // Matching is a case-insensitive substring test, and growthpack1 is tried first, so an
            // id containing both tokens gets the GrowthPack1 panel. An id containing neither token
            // is logged and shows nothing.
            if (product.definition.id.Contains("growthpack1", System.StringComparison.OrdinalIgnoreCase)) {
                panelType = PromoPanelType.GrowthPack1;
            }
            else if (product.definition.id.Contains("welcomepack", System.StringComparison.OrdinalIgnoreCase)) {
                panelType = PromoPanelType.WelcomePack;
            }

            if (panelType == PromoPanelType.None) {
                Debug.Log("Could not find panel type");
                return;
            }

            // First throws if Panels has no entry of the chosen type, so the serialized array
            // needs an entry for each type that can be chosen.
            var panelForProduct = Panels.First(p => p.panelType == panelType);
            var panel = Instantiate(panelForProduct.panelPrefab, canvasTransform, false);
            panel.Setup(product);
        }

        [SerializeField]
        private PanelsForItems[] Panels;

        public enum PromoPanelType
        {
            None,
            WelcomePack,
            GrowthPack1
        }

        [System.Serializable]
        private class PanelsForItems
        {
            public PromoPanelType panelType;
            public BasePromoPanel panelPrefab;
        }
    }

    public class WelcomePackPanel : BasePromoPanel
    {
        /// <summary>
        /// This override adds nothing beyond the base setup.
        /// </summary>
        public override void Setup(Product unityProduct) {
            base.Setup(unityProduct);
        }
    }
}
