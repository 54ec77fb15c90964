/*
 * Maps each listed IapPurchaseType to an Android package name and product id, looked up through
 * GetIapAndroidMapping. The table is a static dictionary built once, when the class is first used,
 * and every entry gets the same two default strings. Static initializers run in textual order, so
 * the defaults are assigned before the dictionary reads them.
 */
using System.Collections.Generic;

namespace MeldaRa.Iap
{
    /// <summary>
    /// Pair of package name and product id for one purchase type. Both fields are public and can be
    /// changed after construction.
    /// </summary>
    public class IapPurchaseMappingAndroid
    {
        public string PackageName;
        public string ProductId;

        public IapPurchaseMappingAndroid(string packageName, string productId)
        {
            PackageName = packageName;
            ProductId = productId;
        }
    }

    public static class IapPurchaseMappings
    {
        public static string DefaultPackageName = "PackageName";
        public static string DefaultProductId = "ProductId";

        /// <summary>
        /// Each entry gets its own IapPurchaseMappingAndroid instance. The default strings are read
        /// when the dictionary is built, so later changes to DefaultPackageName or DefaultProductId
        /// do not reach existing entries.
        /// </summary>
        public static Dictionary<IapPurchaseType, IapPurchaseMappingAndroid> IapAndroidMappings = new Dictionary<IapPurchaseType, IapPurchaseMappingAndroid>
        {
            {IapPurchaseType.Gems15, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Gems50, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Gems180, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Gems500, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Gems1250, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Gems2250, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},

            {IapPurchaseType.Growthpack1, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Growthpack2, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Recruitingspreepack, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
            {IapPurchaseType.Promotionpack, new IapPurchaseMappingAndroid(DefaultPackageName, DefaultProductId)},
        };

        /// <summary>
        /// Uses the dictionary indexer, so a type with no entry throws KeyNotFoundException instead
        /// of returning null.
        /// </summary>
        public static IapPurchaseMappingAndroid GetIapAndroidMapping(IapPurchaseType iapPurchaseType)
        {
            return IapAndroidMappings[iapPurchaseType];
        }


    }
}
