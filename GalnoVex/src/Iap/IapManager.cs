using MeldaRa;
using MeldaRa.Iap;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;

namespace GalnoVex.Iap
{
    public class IapManager : MonoBehaviour, IStoreListener
    {
        public static IapManager Instance;
        [SerializeField]
        private string GooglePublicKeyString;
        public PromotionalPanelController PromoPanelController;
        private IStoreController StoreController; //The Unity Purchasing system.
        private IAppleExtensions AppleExtensions;

        public OnClickedItemEvent onClickedItemEvent = () => { };
        public OnPurchaseResultUIEvent onPurchaseResultUIEvent = () => { };
        public delegate void OnClickedItemEvent();
        public delegate void OnPurchaseResultUIEvent();

        private Action<Product> ButtonPurchaseCompleteEvent;
        private Action<Product, PurchaseFailureReason> ButtonPurchaseFailEvent;
        private bool IsPurchaseInProgress;

        private CustomProductCatalog Catalog;
        private CrossPlatformValidator Validator;

        public bool IsInitialized
        {
            get
            {
                return StoreController != null && AppleExtensions != null;
            }
        }

        void OnEnable()
        {
            ClientContext.Default().TradeManager.OnInvoiceResponse += InvoiceReponseHandler;
        }

        void OnDisable()
        {
            ClientContext.Default().TradeManager.OnInvoiceResponse -= InvoiceReponseHandler;
        }

        void OnDestroy()
        {
            onPurchaseResultUIEvent();
        }

        private void Awake() {
            if (Instance != null && Instance != this) {
                Destroy(this.gameObject);
            }
            else {
                Instance = this;
                DontDestroyOnLoad(gameObject);

                if (!IsInitialized) {
                    StandardPurchasingModule purchasingModule = StandardPurchasingModule.Instance(AndroidStore.GooglePlay);
                    purchasingModule.useFakeStoreUIMode = FakeStoreUIMode.Default;

                    ConfigurationBuilder builder = ConfigurationBuilder.Instance(purchasingModule);
                    builder.Configure<IGooglePlayConfiguration>().SetPublicKey(GooglePublicKeyString);

                    Catalog = Catalogs.GetProductCatalog();
                    List<CustomProductItem> allProducts = Catalog.AllProducts;
                    for (int i = 0; i < allProducts.Count; i++) {
                        builder.AddProduct(allProducts[i].id, allProducts[i].type);
                    }

                    Validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);

                    UnityPurchasing.Initialize(this, builder);
                }
            }
        }

        public bool IsItemAvailable(string productId) {
            return IsItemAvailable(GetAllProducts().FirstOrDefault(p => p.id == productId));
        }

        private bool IsItemAvailable(CustomProductItem product) {
            if (product == null) {
                return false;
            }

            if (product.PromoType == IapPromotionalType.OneTimePromo) {
                return product.ShouldShowInIapListing;
            }

            var isAvailableInUnityStore = GameInstalls.Current.Level >= product.LevelAtWhichAvailable &&
                                 (product.LevelAtWhichUnavailable < 1 || product.LevelAtWhichUnavailable > GameInstalls.Current.Level);
            return isAvailableInUnityStore &&
                   !ReachedPurchaseLimit(product) &&
                   product.ShouldShowInIapListing;
        }

        private bool ReachedPurchaseLimit(CustomProductItem product) {
            return product.NumberOfAllowedPurchasesPerAccount > 0 &&
                    product.NumberOfAllowedPurchasesPerAccount <= ClientContext.Default().PlayerDataManager.GetItemQuantity(product.ItemType);
        }

        private void InvoiceReponseHandler(TradeResponse response) {
            onPurchaseResultUIEvent();

            StoreController.ConfirmPendingPurchase(StoreController.products.@set.SingleOrDefault(p => p.transactionID == response.Trade.IapProductInvoice.TransactionId));
            IsPurchaseInProgress = false;

            if (response.TradeResult == TradeResult.Success) {
                var product = GetAllProducts().First(p => p.id == response.Trade.IapProductInvoice.ProductId);
                if (product.ItemType == ItemType.ControlHubChips) {
                    ControlHubHomeController.PurchasesThisSessionForType[ItemType.ControlHubChips]++;
                }
                
                var singularOrPlural = product.PromoType == IapPromotionalType.OneTimePromo ? "are" : "is";
                Action goToInboxAction = () => {
                    AnalyticsClient.OnScreenTransition("Purchase Confirmation", "Mailbox");
                    SceneLoader.Instance.UnloadCurrentScene();
                    SceneLoader.Instance.LoadScene(SceneName.Mailbox, UnityEngine.SceneManagement.LoadSceneMode.Additive, null);
                };
                PopupManager.Instance.CreatePopup("SUCCESS", string.Format("Your {0} {1} in your Inbox!", product.defaultDescription.Title, singularOrPlural),
                        () => goToInboxAction(), false, null, null, "Go To Inbox", true);
            }
            else {
                Debug.Log("Received error response from InvoiceResponseHandler: " + response.Error);
            }
        }

        public List<CustomProductItem> GetAllProducts() {
            return Catalog.AllProducts.ToList();
        }
        
        public List<CustomProductItem> GetAllAvailableProducts() {
            return GetAllProducts().Where(p => IsItemAvailable(p)).ToList();
        }

        public Product ProductOpenedAtThisLevel(int level) {
            var availableProducts = GetAllAvailableProducts();
            var openedAtThisLevel = availableProducts.FirstOrDefault(item => item.LevelAtWhichAvailable == level);
            if (openedAtThisLevel != null && !ReachedPurchaseLimit(openedAtThisLevel)) {
                return GetUnityProductById(openedAtThisLevel.id);
            }

            return null;
        }

        public bool HasProductInCatalog(string productID) {
            foreach (var product in Catalog.AllProducts) {
                if (product.id == productID) {
                    return true;
                }
            }

            return false;
        }

        public Product GetUnityProductById(string productID) {
            if (StoreController != null) {
                return StoreController.products.WithID(productID);
            }
            return null;
        }

        public Product GetUnityProductBySearchToken(string searchToken) {
            var knownCustomProductItem = GetAllProducts().FirstOrDefault(p => p.id.Contains(searchToken, StringComparison.OrdinalIgnoreCase));
            if (knownCustomProductItem != null) {
                return StoreController.products.WithID(knownCustomProductItem.id);
            }

            return null;
        }

        public CustomProductItem GetCustomProduct(string productId) {
            return Catalog.AllProducts.First(p => p.id == productId);
        }

        public void StartPurchaseProcess(string productId) {
            var product = GetUnityProductById(productId);
            if (product != null && product.availableToPurchase) {
                IsPurchaseInProgress = true;
                StoreController.InitiatePurchase(product);
            }
        }

        //Callback whenever Unity's purchasing system has successfully been initialized
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
            StoreController = controller;
            AppleExtensions = extensions.GetExtension<IAppleExtensions>();
            AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        }

        private void RefreshAppReceipt() {
            AppleExtensions.RefreshAppReceipt(result => {
                Debug.Log("Successfully refreshed Apple Receipts: " + result);
            }, () => {
                Debug.Log("Could not refresh Apple receipts");
            });
        }

        private List<LocalValidationResult> LocallyValidatePurchase(string receipt) {
            List<string> googlePurchaseTokens = new List<string>();
            try {
                IPurchaseReceipt[] results = Validator.Validate(receipt);
                Debug.Log("Receipt is valid. Contents:");
                foreach (IPurchaseReceipt purchaseReceipt in results) {
                    var googlePlayReceipt = purchaseReceipt as GooglePlayReceipt;
                    if (googlePlayReceipt != null) {
                        googlePurchaseTokens.Add(googlePlayReceipt.purchaseToken);
                    }

                    var appleInAppPurchaseReceipt = purchaseReceipt as AppleInAppPurchaseReceipt;
                    if (appleInAppPurchaseReceipt != null) {
                        Debug.Log("Successful local validation for apple: " + appleInAppPurchaseReceipt.originalTransactionIdentifier);
                    }
                }
            }
            catch (IAPSecurityException) {
                Debug.Log("Invalid receipt, not unlocking content");
                return new List<LocalValidationResult>{ new LocalValidationResult(false) };
            }

            if (googlePurchaseTokens.Count > 0) {
                return googlePurchaseTokens.Select(t => new LocalValidationResult(t)).ToList();
            }

            return new List<LocalValidationResult> {new LocalValidationResult(true)};
        }

        public void IAPButtonClicked(CustomIAPButton button) {
            if (IsPurchaseInProgress || !IsInitialized) {
                return;
            }

            onClickedItemEvent();
            ButtonPurchaseCompleteEvent = button.OnPurchaseComplete;
            ButtonPurchaseFailEvent = button.OnPurchaseFail;
            StartPurchaseProcess(button.ProductId);
        }

        //Callback whenever a purchase request has successfully completed by the Unity purchasing system.
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
            Debug.Log("Processed Purchase Of Item: " + e.purchasedProduct.definition.id);
            Debug.Log("Receipt: " + e.purchasedProduct.receipt);

            SendDataToServer(e);

            if (ButtonPurchaseCompleteEvent != null) {
                ButtonPurchaseCompleteEvent(e.purchasedProduct);
            }
            return PurchaseProcessingResult.Pending;
        }

        private void SendDataToServer(PurchaseEventArgs e) {
            var localTransactionResults = LocallyValidatePurchase(e.purchasedProduct.receipt);
            bool isSuccess = localTransactionResults.All(r => r.IsSuccess);
            string googlePurchaseToken = null;

            IapPurchaseStoreType iapPurchaseStoreType = IapPurchaseStoreType.OtherAndroidPurchaseMethod;
#if UNITY_ANDROID
                iapPurchaseStoreType = IapPurchaseStoreType.GooglePlay;
                googlePurchaseToken = localTransactionResults[0].GooglePurchaseToken;
#else
            iapPurchaseStoreType = IapPurchaseStoreType.OtherApplePurchaseMethod;
#endif

            ClientContext.Default().TradeManager.SendPurchaseInfoToServer(e.purchasedProduct.definition.id, iapPurchaseStoreType,
                                                            e.purchasedProduct.transactionID, e.purchasedProduct.receipt, isSuccess, googlePurchaseToken);
        }

        private class LocalValidationResult
        {
            public bool IsSuccess;
            public string GooglePurchaseToken;
            public LocalValidationResult(bool isSuccess) { IsSuccess = isSuccess; }

            public LocalValidationResult(string googlePurchaseToken) {
                IsSuccess = true;
                GooglePurchaseToken = googlePurchaseToken;
            }
        }

        //Callback whenever a purchase request has failed in the Unity purchasing system.
        public void OnPurchaseFailed(Product product, PurchaseFailureReason r) {
            IsPurchaseInProgress = false;
            StoreController.ConfirmPendingPurchase(product);

            Debug.Log("Purchase Failed: " + r.ToString());
            onPurchaseResultUIEvent();

            if (ButtonPurchaseFailEvent != null) {
                ButtonPurchaseFailEvent(product, r);
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error) {
            Debug.Log("Billing failed to initialize!");
            switch (error) {
                case InitializationFailureReason.AppNotKnown:
                    Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                    break;
                case InitializationFailureReason.PurchasingUnavailable:
                    Debug.Log("Billing disabled!");
                    break;
                case InitializationFailureReason.NoProductsAvailable:
                    Debug.Log("No products available for purchase!");
                    break;
            }
        }

        //Receive notification when transactions have been restored.
        void OnTransactionsRestored(bool success) {
            Debug.Log("Transactions restored. Success = " + success.ToString());
        }

        void OnDeferred(Product item) {
            Debug.Log("Purchase deferred: " + item.definition.id);
        }
    }
}
